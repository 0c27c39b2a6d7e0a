/*
 * Lists the two purposes a dialog serves: signing in or out.
 */
namespace TeltaTro.MelsaNex.RensaVio.Views
{
public enum DialogUse
{
	Login,
	Logout
}
}
