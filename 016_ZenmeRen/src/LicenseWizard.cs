using System.Windows.Forms;

namespace ZenmeRen
{
    /// <summary>
    /// The licence wizard. The first page chooses the action: a new licence and home use go on to
    /// the order page and then to the request, retrieving an existing licence goes straight to the
    /// request, and reassigning goes to its own page. A granted request ends on the confirmation
    /// page; a refused or cancelled one returns to the page that sent it.
    /// </summary>
    public class LicenseWizard : Wizard
    {
        private ProfOrEdChooseAction _chooseAction = new ProfOrEdChooseAction();
        private ProfOrEdNewLicense _newLicense = new ProfOrEdNewLicense();
        private ConfirmLicensePage _confirmLicense = new ConfirmLicensePage();
        private ReassignExistingLicense _reassignLicense = new ReassignExistingLicense();
        // One query for the whole run; each page that is left with Next adds its parameters.
        private QueryData _queryData = new QueryData();

        public LicenseWizard(bool manual)
        {
            // No product code is known to the wizard, so the request is for this installation's trial.
            _queryData.productCode = ProductCode.Trial;
            _chooseAction.Initialize(true);
            Pages.Add(_chooseAction);
            Pages.Add(_newLicense);
            Pages.Add(_confirmLicense);
            Pages.Add(_reassignLicense);
        }

        protected override void ShowNextPage(WizardPage page)
        {
            ((LicenseWizardPage)page).AddQueryParameters(_queryData);
            if (page != _chooseAction)
                RequestLicense(page);
            else if (_chooseAction.Individual || _chooseAction.HomeUse)
            {
                _newLicense.Initialize(_chooseAction.Professional, _chooseAction.HomeUse, _queryData.productCode);
                ShowPage(_newLicense);
            }
            else if (_chooseAction.CopyExisting)
                RequestLicense(page);
            else
                ShowPage(_reassignLicense);
        }

        private void RequestLicense(WizardPage page)
        {
            RequestLicenseForm request = new RequestLicenseForm();
            request._queryData = _queryData.Copy();
            if (request.ShowDialog(page) == DialogResult.OK)
                ShowPage(_confirmLicense);
            else
            {
                // Back to the page that sent the request, without a second history entry; shown
                // once its own hide, which sent the request, has ended, or the hide would win.
                _history.Pop();
                BeginInvoke((MethodInvoker)delegate { ShowPage(page); });
            }
        }
    }
}
