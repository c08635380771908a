/*
 * Each public method forwards to Show with a fixed button set and icon; the forms without a Window
 * argument pass a null owner. Show turns a null caption into an empty one and calls the WPF
 * MessageBox.Show overload with or without an owner. Only the question forms choose a default
 * button; the OK forms leave it at None.
 */
using System.Windows;

namespace MjLib
{
    /// <summary>
    /// Message boxes with the icon of their kind, an optional owner and caption.
    /// </summary>
    public static class MsgBox
    {
        public static MessageBoxResult ShowError(string msg, string caption = "") =>
            Show(null, msg, caption, MessageBoxButton.OK, MessageBoxImage.Error);

        /// <summary>
        /// Same box as the one above, but MessageBox.Show receives the given window as its owner.
        /// </summary>
        public static MessageBoxResult ShowError(Window owner, string msg, string caption = "") =>
            Show(owner, msg, caption, MessageBoxButton.OK, MessageBoxImage.Error);

        public static MessageBoxResult ShowExclamation(string msg, string caption = "") =>
            Show(null, msg, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);

        public static MessageBoxResult ShowExclamation(Window owner, string msg, string caption = "") =>
            Show(owner, msg, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);

        public static MessageBoxResult ShowInformation(string msg, string caption = "") =>
            Show(null, msg, caption, MessageBoxButton.OK, MessageBoxImage.Information);

        public static MessageBoxResult ShowInformation(Window owner, string msg, string caption = "") =>
            Show(owner, msg, caption, MessageBoxButton.OK, MessageBoxImage.Information);

        /// <summary>Yes/No question; defaultNo puts the focus on No.</summary>
        public static MessageBoxResult ShowYesNo(string msg, string caption = "", bool defaultNo = false) =>
            Show(null, msg, caption, MessageBoxButton.YesNo, MessageBoxImage.Question,
                defaultNo ? MessageBoxResult.No : MessageBoxResult.Yes);

        public static MessageBoxResult ShowYesNo(Window owner, string msg, string caption = "", bool defaultNo = false) =>
            Show(owner, msg, caption, MessageBoxButton.YesNo, MessageBoxImage.Question,
                defaultNo ? MessageBoxResult.No : MessageBoxResult.Yes);

        /// <summary>Yes/No/Cancel question; defaultButton 1, 2 or 3 puts the focus on Yes, No or Cancel.</summary>
        public static MessageBoxResult ShowYesNoCancel(string msg, string caption, int defaultButton)
        {
            // Any value other than 2 or 3 falls through to Yes. For example, 2 gives No, 3 gives
            // Cancel, and 0, 1 or 4 give Yes.
            MessageBoxResult def = defaultButton == 2 ? MessageBoxResult.No
                : defaultButton == 3 ? MessageBoxResult.Cancel : MessageBoxResult.Yes;
            return Show(null, msg, caption, MessageBoxButton.YesNoCancel, MessageBoxImage.Question, def);
        }

        /// <summary>
        /// The def parameter defaults to None for the OK-only boxes, whose single button needs no
        /// choice.
        /// </summary>
        private static MessageBoxResult Show(Window owner, string msg, string caption, MessageBoxButton buttons,
            MessageBoxImage image, MessageBoxResult def = MessageBoxResult.None)
        {
            // A null caption is replaced here, so callers may pass null as well as the default "".
            caption = caption ?? "";
            // With a null owner, the overload without an owner is used, because the owner overload
            // takes a Window argument.
            return owner == null
                ? MessageBox.Show(msg, caption, buttons, image, def)
                : MessageBox.Show(owner, msg, caption, buttons, image, def);
        }
    }
}
