/*
 * Shared helpers for the controls: one shows an exception's message, the method that threw it and
 * its source in a message box, and the others turn strings or objects into numbers without
 * throwing. Null, empty or unparseable input gives 0.
 */
using System;
using System.Windows;
using DevExpress.Spreadsheet;

namespace MjWpfControls
{
	internal static class GMod
	{
		/// <summary>
		/// With _isShowMessageBox false the method does nothing. Otherwise the box shows the
		/// message, the throwing method's declaring type and signature, and Source, with a stop
		/// icon and an OK button.
		/// </summary>
		public static void ExceptionCommon(Exception _ex, bool _isShowMessageBox = true, string _messageBoxCaption = "")
		{	
			if (_isShowMessageBox)
			{
				MessageBox.Show(_ex.Message +
											string.Format("\n\nTargetSite: {0}.{1}",_ex.TargetSite.DeclaringType, _ex.TargetSite) +
											string.Format("\nSource: {0}", _ex.Source),
												_messageBoxCaption,
													MessageBoxButton.OK,
														MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// 숫자로 변환할 수 없을 때는 0을 반환
		/// </summary>
		public static double ConvertToDouble(string _value)
		{
			double returnVal = 0d;
			// Null and empty give 0 without parsing. Parsing uses the current culture, so whether
			// a dot or a comma is the decimal separator depends on the machine.
			if (_value == null || _value == string.Empty) returnVal = 0;
			else if (!double.TryParse(_value, out returnVal)) returnVal = 0;

			return returnVal;
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 숫자로 변환할 수 없을 때는 0을 반환
		/// </summary>
		public static double ConvertToDouble(object _value)
		{
			double returnVal = 0d;
			// The object is turned into text with ToString and then checked the same way, so a
			// boxed 2.5 gives 2.5.
			if (_value == null || _value.ToString() == string.Empty) returnVal = 0;
			else if (!double.TryParse(_value.ToString(), out returnVal)) returnVal = 0;

			return returnVal;
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 숫자로 변환할 수 없을 때는 0을 반환
		/// </summary>
		public static float ConvertToFloat(string _value)
		{
			float returnVal = 0f;
			if (_value == null || _value == string.Empty) returnVal = 0;
			else if (!float.TryParse(_value, out returnVal)) returnVal = 0;

			return returnVal;
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 숫자로 변환할 수 없을 때는 0을 반환
		/// </summary>
		public static int ConvertToInt(string _value)
		{
			int returnVal = 0;
			if (_value == null || _value == string.Empty) returnVal = 0;
			else if (!int.TryParse(_value, out returnVal))
			{
				// After a failed integer parse, the texts True and False map to 1 and 0. Anything
				// else, such as 1.5, stays 0 because a failed TryParse leaves 0 in returnVal.
				if (_value == "True") returnVal = 1;
				else if (_value == "False") returnVal = 0;
			}

			return returnVal;
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// 숫자로 변환할 수 없을 때는 0을 반환
		/// </summary>
		public static int ConvertToInt(object _value)
		{
			int returnVal = 0;
			if (_value == null || _value.ToString() == string.Empty) returnVal = 0;
			else if (!int.TryParse(_value.ToString(), out returnVal))
			{
				// A boxed bool prints as True or False, so true gives 1 and false gives 0 here.
				if (_value.ToString() == "True") returnVal = 1;
				else if (_value.ToString() == "False") returnVal = 0;
			}

			return returnVal;
		}
	}
}
