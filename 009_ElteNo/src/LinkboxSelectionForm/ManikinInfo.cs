/*
 * Plain data record pairing a manikin type with two boolean connection flags.
 */
namespace LinkboxSelectionForm
{
	public class ManikinInfo
	{
		public ManikinNameEnum ManikinType;
		public bool IsVirtualManikin;
		public bool IsConnectedDirectlyToSimPadLinkBox;
	}
}
