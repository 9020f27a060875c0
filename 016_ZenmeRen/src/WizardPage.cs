using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenmeRen.Resources;

namespace ZenmeRen
{
	public partial class WizardPage : Form
	{
		/// <summary>
		/// Set only by HidePage, just before the page hides, and read back through Result.
		/// </summary>
		public enum PageResult
		{
			Next,
			Back,
			Cancel,
			Finish
		}

		protected Wizard _wiz;
		PageResult _result;

		public PageResult Result
		{
			get { return this._result; }
		}

		public WizardPage()
		{
			InitializeComponent();

            // Window closes go through the same confirm-then-Cancel path as the Cancel button.
            FormClosing += new FormClosingEventHandler(OnCloseClicked);
		}

		void WizardPage_Load(object sender, EventArgs e)
		{
			if (DesignMode)
				return;

			// Start with every button disabled. EnableNavButtons only ever turns buttons on, so
			// without this step all four designer buttons would stay enabled.
			foreach (Control c in _buttonPanel.Controls)
				c.Enabled = false;
			EnableNavButtons();
			PerformLayout();
		}

		/// <summary>
		/// Derived classes should override this to validate the data entered in the Wizard Page.
		/// If the data in the page is not valid, there should be no reference update, <see cref=
		/// "WizardPage.ValidateItem"/> should be used to indicate what error in the page caused
		/// validation problems.
		/// </summary>
		public virtual void ValidateData()
		{
		}

		/// <summary>
		/// Meant to be called from ValidateData. A failed test throws ValidationException carrying
		/// the control, and TryValidateData then shows the message and focuses that control.
		/// </summary>
		public void ValidateItem<T>(string errorMsg, T control, ValidatorDelegate<T> itemValidTest)
		    where T : Control
		{
			if (!itemValidTest(control))
				throw new ValidationException(errorMsg, control);
		}

		public void DisplayError(string error, Control focusNext)
		{
			new MessageBox().Show(this, error, GlobalStrings.ErrorBoxCaption, MessageBoxButtons.OK,
			                      MessageBoxIcon.Exclamation);
			if (focusNext != null)
				focusNext.Focus();
		}

		/// <summary>
		/// Enables or disables the navigation buttons based on the page's placement in the
		/// navigation history.  Derived classes may override to customize the behavior of the
		/// buttons.
		/// </summary>
		public virtual void EnableNavButtons()
		{
			if (DesignMode)
				return;

			// Wizard must be set before the page loads, because _wiz is dereferenced here. With
			// three pages, the middle page (index 1) gets Previous, Next and Cancel, but not
			// Finish.
			int pageIndex = _wiz.Pages.IndexOf(this);
			if (pageIndex > 0)
				_btnPrevious.Enabled = true;

			if (pageIndex < _wiz.Pages.Count - 1)
				_btnNext.Enabled = true;

			_btnCancel.Enabled = true;

			if (pageIndex == _wiz.Pages.Count - 1)
				_btnFinish.Enabled = true;
		}

		protected void EnableControls(bool enable, params Control[] controls)
		{
			foreach (Control c in controls)
				c.Enabled = enable;
		}

		/// <summary>
		/// The wizard that contains this page.
		/// </summary>
		internal Wizard Wizard
		{
			get { return _wiz; }
			set { _wiz = value; }
		}

		/// <summary>
		/// Hides the current page, removing it from the screen.  While hidden, the page result is
		/// stored in _result for use within the NavigateToPage() function when the wizard retrieves
		/// the next page to be shown.
		/// </summary>
		void HidePage(PageResult result)
		{
			_result = result;
			Hide();
		}

		protected virtual void OnFinish(object sender, EventArgs e)
		{
			if (TryValidateData())
				HidePage(PageResult.Finish);
		}

        /// <summary>
        /// Only ValidationException is caught. Any other exception from ValidateData reaches the
        /// caller.
        /// </summary>
        protected bool TryValidateData()
        {
            try
            {
                ValidateData();
                return true;
            }
            catch (ValidationException verr)
            {
                DisplayError(verr.Message, verr.FocusControl);
                return false;
            }
        }

		bool ConfirmClose()
		{
			MessageBox m = new MessageBox();
			return m.Show(this, GlobalStrings.Question_Confirm_Cancel, Text, 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		protected void OnCloseClicked(object sender, FormClosingEventArgs e)
		{
			// Allow Cancel/Finish to be triggered without asking if the form is closed if the form 
			// is closed by the program, but confirm if the body shop manually closes the form.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				// Confirming hides the page with a Cancel result and lets the close proceed.
				// Declining cancels the close, so the page stays open.
				if (ConfirmClose())
					HidePage(PageResult.Cancel);
				else
					e.Cancel = true;
			}
		}

		protected virtual void OnCancel(object sender, EventArgs e)
		{
			if (ConfirmClose())
				HidePage(PageResult.Cancel);
		}

		protected virtual void OnNext(object sender, EventArgs e)
		{
			if (TryValidateData())
				HidePage(PageResult.Next);
		}

		protected virtual void OnBack(object sender, EventArgs e)
		{
			// Going back skips validation, so a partly filled page can always be left.
			HidePage(PageResult.Back);
		}

		protected virtual string HelpContext
		{
			get { return ""; }
		}

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// Make sure no one can bring up help dialogs unless we say so.
			// This implementation doesn't have help.
		}

		void WizardPage_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling keeps Windows Forms out of its default context-help mode. Help is routed
			// through OnHelpRequested instead.
			e.Cancel = true;
			OnHelpRequested(new HelpEventArgs(Point.Empty));
		}

		/// <summary>
		/// Enables the previous page button if the wizard contains more than one page in the
		/// navigation history.  This method is used to be nice to wizard pages that allow the user
		/// to navigate pages within the page.  For example if the back button is being pressed
		/// within a page as the user navigates through &quot;sub-pages&quot;, the
		/// <code>Wizard.HistoryCount</code> will be greater than one, but when the page is first
		/// opened the only page in the history is the original page.  In that instance, the back
		/// button should only be enabled if the user has navigated within the page.
		/// </summary>
		protected void AutoEnablePrevButton()
		{
			_btnPrevious.Enabled = _wiz.HistoryCount > 1;
		}
	}
}
