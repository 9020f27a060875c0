/*
 * A license wizard page that collects a sales order number, a customer number and, while the check
 * box is ticked, a three-part prior product code, and passes them on as query parameters.
 * Initialize picks the description by the two flags and fills the code boxes; each text change,
 * check change and the Load event rerun ReconsiderEnabledControls, which enables the code panel to
 * match the check box and enables Next only when allCodesComplete holds.
 */
using System;
using System.Windows.Forms;
using ZenmeRen.Resources;

namespace ZenmeRen
{
	public partial class ProfOrEdNewLicense : LicenseWizardPage
	{
		internal bool IsProfessional;
		internal bool IsHomeUse;

		// avoid hard-coding values into the URL query string more than once, define constants here:
		internal static string sPriorProductParam = "priorproduct";
		internal static string sSONParam = "son";
		internal static string sCustNoParam = "cust";
		static bool s_HideUnnecessaryProductCode = false;

		public ProfOrEdNewLicense()
		{
			InitializeComponent();
		}

		/// <inheritdoc/>
		internal override void AddQueryParameters(QueryData q)
		{
			ProductCode pc = PriorProductCode;
			// A product code whose IsEval is true is sent as an empty prior-product value rather
			// than its text.
			q.parameters[sPriorProductParam] = pc.IsEval ? "" : pc.ToString();
			q.parameters[sSONParam] = SON;
			q.parameters[sCustNoParam] = CustomerNumber;
		}

		internal void Initialize(bool bProfessional, bool bHomeUse, ProductCode pc)
		{
			IsProfessional = bProfessional;
			IsHomeUse = bHomeUse;
			string desc;
			if (bProfessional)
				if (bHomeUse)
					desc = GlobalStrings.PoE_ProfessionalHomeUseText;
				else
					desc = GlobalStrings.PoE_ProfessionalText;
			else
			{
				if (bHomeUse)
					desc = GlobalStrings.PoE_EducationalHomeUseText;
				else
					desc = GlobalStrings.PoE_EducationalText;
			}

			_lblProfOrEdNewLicense.Text = desc;

			// If we're already given a prior product, set the check box accordingly.
			if (pc != null && pc.IsEval)
			{
				m_box_verify.Checked = false;
			}
			else
			{
				m_box_verify.Checked = true;
				bool bHasNonEvalProductCode = pc != null;

				if (bHasNonEvalProductCode)
				{
					_txtCode1.Text = pc.Code1;
					_txtCode2.Text = pc.Code2;
					_txtCode3.Text = pc.Code3;
				}
			}
			// Set directly here; the Load handler later recomputes it along with the Next button.
			_productCodePanel.Enabled = m_box_verify.Checked;
		}

		void Upgrade_CheckedChanged(object sender, EventArgs e)
		{
			ReconsiderEnabledControls();
		}

		internal ProductCode PriorProductCode
		{
			get
			{
				ProductCode pc;
				if (m_box_verify.Checked)
				{
					string code1 = _txtCode1.Text;
					string code2 = _txtCode2.Text;
					string code3 = _txtCode3.Text;
					pc = ProductCode.New(code1, code2, code3);
				}
				else
				{
					// With the box unchecked, the typed code boxes are ignored.
					pc = ProductCode.Trial;
				}
				return pc;
			}
		}

		internal string SON
		{
			get { return m_textnum_sales.Text; }
		}

		internal string CustomerNumber
		{
			get { return m_textnum_cust.Text; }
		}

		void HelpButton_Click(object sender, EventArgs e)
		{
			SalesOrderHelp.ShowSalesOrderHelpDialog();
		}

		bool allCodesComplete()
		{
			// For example, with the box unchecked, sales "123" and customer "" the result is
			// false, so Next stays disabled.
			return (
			    (m_box_verify.Checked)
			        ? ProductCode.PlausibleProductCodeParts(_txtCode1.Text, _txtCode2.Text,
			                                                  _txtCode3.Text)
			        : true) &&
			    (m_textnum_sales.Text.Length > 0) &&
			    (m_textnum_cust.Text.Length > 0);
		}

		void ReconsiderEnabledControls(object sender, EventArgs e)
		{
			ReconsiderEnabledControls();
		}

		void EnableProductCode(bool enabled)
		{
			_productCodePanel.Enabled = enabled;
			// This static flag starts false, so by default the code controls stay visible and are
			// only disabled.
			if (s_HideUnnecessaryProductCode)
			{
				_lblProdCode.Visible = enabled;
				_txtCode1.Visible = enabled;
				_txtCode2.Visible = enabled;
				_txtCode3.Visible = enabled;
			}
		}

		void ReconsiderEnabledControls()
		{
			EnableProductCode(m_box_verify.Checked);

			EnableControls(allCodesComplete(), _btnNext);
		}

		void ProfOrEdNewLicense_Load(object sender, EventArgs e)
		{
			ReconsiderEnabledControls();
		}
	}
}
