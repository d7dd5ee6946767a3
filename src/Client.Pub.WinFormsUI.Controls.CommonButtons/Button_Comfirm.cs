/*
 * Declares a confirm-button type that adds nothing to XButton.
 */
using Client.Pub.WinFormsUI.Controls;

namespace Client.Pub.WinFormsUI.Controls.CommonButtons
{
    public class Button_Comfirm : XButton
    {
    }
}
