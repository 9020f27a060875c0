using System;
using System.Drawing.Design;

namespace SYSALIN.Core.Resource
{
	/// <summary>
	/// The CGCategoryAttribute should be used instead of the CategoryAttribute
	/// provided in System.ComponentModel. This is because when using the 
	/// CategoryAttribute, all resources are located in resource files
	/// contained in the MSCorlib assembly. When creating new components,
	/// it is ugly to have to refer to resources that are not contained in
	/// the new component's assembly.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class CGCategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		private System.Type m_classType;

		public CGCategoryAttribute(System.Type classType, string category)
			:base(category)
		{
			m_classType = classType;
		}
		

		/// <summary>
		/// Called by the base class when the category text is first needed. The text is looked up
		/// in the resources of the type passed to the constructor.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			return CGResource.GetString(m_classType, value);
		}
	}
}
