using System.Linq;
using System.Windows.Controls;
using System.Reflection;
using System.Windows;

namespace MjWpfControls
{
	internal static class MakeOverType
	{
		public static void Make(DatePicker _dtPicker)
		{
			// Needs the template applied, so it is called from Loaded.
			TextBox innerTextBox = (TextBox)_dtPicker.Template.FindName("PART_TextBox", _dtPicker);
			if (innerTextBox == null) return;

			// Get the TextEditor object from the inner TextBox
			object innerEditor = typeof(TextBox).GetProperty("TextEditor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(innerTextBox, null);

			// Set the overtype mode of the inner editor
			innerEditor.GetType().GetProperty("_OvertypeMode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(innerEditor, true, null);
		}
	}
}
