namespace SapsCommonResources.Reflection
{
	/// <summary>
	/// The description text of an enum member (NetCommonLib's enums carry one on each member).
	/// It is the framework's description attribute under this namespace, so the text is read
	/// through its Description property.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.All)]
	public class DescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		public DescriptionAttribute(string description) : base(description)
		{
		}
	}
}
