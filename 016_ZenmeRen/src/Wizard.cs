using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace ZenmeRen
{
    /// <summary>
    /// Arbitrary wizard dialog with pages
    /// </summary>
    public class Wizard : Form
    {
        #region Page Construction and Destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public Wizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Standard Dispose code
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer-created member variables and code
        private System.ComponentModel.IContainer components;
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // Wizard
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(105, 71);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Wizard";
            this.Opacity = 0.5;
            this.Shown += new System.EventHandler(this.WizardForm_Shown);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region Implementation

        private List<WizardPage> _pages = new List<WizardPage>();
        protected Stack<WizardPage> _history = new Stack<WizardPage>();
        protected Size _pageSize = new Size(0, 0);
        /// <summary>
        /// (-1, -1) means the user has not moved a page yet; ShowPage tests only X.
        /// </summary>
        protected Point _pageLocation = new Point(-1, -1);

        public List<WizardPage> Pages
        {
            get { return _pages; }
        }

        /// <summary>
        /// Pages are wired up only here, so every page must be in Pages before the form is shown.
        /// </summary>
        private void WizardForm_Shown(object sender, EventArgs e)
        {
            // init all pages with ref to this wizard, and
            // register for some page events.
            foreach (WizardPage page in _pages)
            {
                page.Wizard = this;
                // Navigation is driven by a page hiding itself; its Result then picks the next
                // step.
                page.VisibleChanged += new System.EventHandler(page_VisibleChanged);
                // Keep track of where user has positioned the wizard dialog.
                page.LocationChanged += new EventHandler(page_LocationChanged);

                // Every page gets the largest size seen, e.g. pages of 400x300 and 350x320 give
                // 400x320.
                _pageSize.Width = Math.Max(_pageSize.Width, page.Size.Width);
                _pageSize.Height = Math.Max(_pageSize.Height, page.Size.Height);
            }

            // Start the wizard at page 1.
            if (_pages.Count > 0)
                ShowPage(0);
        }

        private void page_LocationChanged(object sender, EventArgs e)
        {
            _pageLocation = ((WizardPage)sender).Location;
        }

        private void page_VisibleChanged(object sender, EventArgs e)
        {
            WizardPage page = (WizardPage) sender;

            // Only interested when the current page becomes hidden.
            if (page.Visible)
                return;

            switch (page.Result)
            {
                case WizardPage.PageResult.Back:
                    // The top of history is the page being left; pop it, then pop the one before,
                    // which ShowPage pushes again. Needs at least two entries.
                    _history.Pop();
                    ShowPage(_history.Pop());
                    break;

                case WizardPage.PageResult.Next:
                    ShowNextPage(page);
                    break;

                case WizardPage.PageResult.Finish:
                    DoFinish();
                    break;

                case WizardPage.PageResult.Cancel:
                    DoCancel();
                    break;
            }
        }

        protected virtual void ShowNextPage(WizardPage page)
        {
            // Follows list order; the last page must not return Next, since index Count is out of
            // range.
            ShowPage(GetPageIndex(page) + 1);
        }

        protected int GetPageIndex(WizardPage page)
        {
            return _pages.IndexOf(page);
        }

        internal virtual void DoCancel()
        {
            Close();
        }

        internal virtual void DoFinish()
        {
            Close();
        }

        /// <summary>
        /// Show a specific page (adding it to history)
        /// </summary>
        /// <param name="page"></param>
        /// <returns>The page displayed</returns>
        public WizardPage ShowPage(WizardPage page)
        {
            // Pushed before showing, so the top of history is always the current page.
            _history.Push(page);

            page.Size = _pageSize;
            // if this not the initial show, the user may have moved the dialog,
            // so explicitly set the page's location. This has no effect on 
            // the first show, since Location == (-1, -1).
            if (_pageLocation.X != -1)
            {
                // Without Manual, the form's start position would override the saved Location.
                page.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                page.Location = _pageLocation;
            }
            page.Show(this);

            return page;
        }

        /// <summary>
        /// Show given page (by index in Pages)
        /// </summary>
        public WizardPage ShowPage(int idx)
        {
            return ShowPage(_pages[idx]);
        }

        /// <summary>
        /// Shows context-sensitive help for this wizard. Page must handle it's own context-sensitive help.
        /// </summary>
        /// <param name="helpContext">The desired help context</param>
        internal virtual void OnHelp(string helpContext)
        {
        }

        /// <summary>
        /// Returns history.Count
        /// </summary>
        internal int HistoryCount
        {
            // Includes the current page, so 1 means there is no page to go back to.
            get { return _history.Count; }
        }

        #endregion
    }
}
