using System.Windows.Forms;

namespace ZenmeRen
{
	public partial class LicenseWizardPage : WizardPage
	{
		public LicenseWizardPage()
		{
			InitializeComponent();
		}

		// Derived classes should contribute their values to the query URL through this method.
		internal virtual void AddQueryParameters(QueryData q)
		{
		}

		/// <inheritdoc/>
		protected override string HelpContext
		{
			// Each derived page uses its own runtime class name, for example "ProfOrEdNewLicense".
			get { return this.GetType().Name; }
		}
	}
}
