/*
 * Static entry points, each of which builds one input dialog, sets its owner, and shows it
 * modally. When `ShowDialog` returns true, the value is read from the window's `InputResult` after
 * it has closed. When it returns false or null, the method returns null. An empty title is
 * replaced by the entry assembly's product name.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.Collections.Generic;

namespace MjWpfForms
{
  public static class InputBox
  {
    /// <summary>プロダクト名を取得する</summary>
    /// <returns>プロダクト名（アセンブリにない場合は空文字列）</returns>
    private static string GetProductName()
    {
      string productName = string.Empty;
      // `GetEntryAssembly` can return null, for example when the process was started from
      // unmanaged code. In that case the title stays empty.
      Assembly entryAssembly = Assembly.GetEntryAssembly();
      if (entryAssembly != null)
      {
        object[] objectArray = entryAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
        if ((objectArray != null) && (objectArray.Length > 0))
        {
          productName = ((AssemblyProductAttribute)objectArray[0]).Product;
        }
        // A product name that is only whitespace becomes empty, so no blank-looking title is used.
        if (string.IsNullOrWhiteSpace(productName))
        {
          productName = string.Empty;
        }
      }
      return productName;
    }

    public static string Show(Window _owner, string _prompt, string _default = "", string _title = "")
    {
      // Only an exactly empty `_title` triggers the fallback. A null `_title` is passed to the
      // window unchanged.
      string title = (_title == string.Empty) ? GetProductName() : _title;

      InputBoxWindow ibw = new InputBoxWindow(_prompt, _default, title);
      ibw.Owner = _owner;

      // `ShowDialog` returns `bool?`, so comparing with true counts both false and null as cancel.
      // Closing the window by its title bar gives false, and therefore null.
      if (ibw.ShowDialog() == true)
      {
        // The result is read from the dialog's control after the window has closed.
        return ibw.InputResult;
      }
      else
      {
        return null;
      }
    }

    /// <summary>入力ボックスの表示</summary>
    /// <param name="_owner">親ウィンドウ</param>
    /// <param name="_prompt">プロンプト</param>
    /// <param name="_title">タイトル</param>
    /// <param name="_default">初期値</param>
    /// <returns>入力された日付</returns>
    public static DateTime? ShowDate(Window _owner, string _prompt, DateTime _default, string _title = "")
    {
      // Returns the date held by the picker when confirmed.
      string title = (_title == string.Empty) ? GetProductName() : _title;

      //InputBox にコントロールとして、日付入力のコントロールを配置する
      InputBoxDateWindow ibw = new InputBoxDateWindow(_prompt, _default, title);
      ibw.Owner = _owner;

      if (ibw.ShowDialog() == true)
      {
        return ibw.InputResult;
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Returns a two-element list, start then end, both initialised to `_default`. Returns null
    /// when the dialog is cancelled.
    /// </summary>
    public static List<DateTime> ShowDate2(Window _owner, string _prompt, DateTime _default, string _title = "")
    {
      string title = (_title == string.Empty) ? GetProductName() : _title;

      //InputBox にコントロールとして、日付入力のコントロールを配置する
      InputBoxDateTermWindow ibw = new InputBoxDateTermWindow(_prompt, _default, title);
      ibw.Owner = _owner;

      if (ibw.ShowDialog() == true)
      {
        return ibw.InputResult;
      }
      else
      {
        return null;
      }
    }

    /// <summary>入力ボックスの表示</summary>
    /// <param name="_owner">親ウィンドウ</param>
    /// <param name="_prompt">プロンプト</param>
    /// <param name="_itemSource">選択肢</param>
    /// <param name="_defaultIndex">初期選択位置</param>
    /// <param name="_title">タイトル</param>
    /// <returns>選択された位置</returns>
    public static int? ShowComboBox(Window _owner, string _prompt, IEnumerable _itemSource, int _defaultIndex = 0, string _title = "")
    {
      // The result is the combo's `SelectedIndex`, not the item. It is -1 when nothing is
      // selected.
      string title = (_title == string.Empty) ? GetProductName() : _title;

      InputBoxComboWindow ibw = new InputBoxComboWindow(_prompt, _itemSource, _defaultIndex, title);
      ibw.Owner = _owner;

      if (ibw.ShowDialog() == true)
      {
        return ibw.InputResult;
      }
      else
      {
        return null;
      }
    }

    /// <summary>入力ボックスの表示</summary>
    /// <param name="_owner">親ウィンドウ</param>
    /// <param name="_prompt">プロンプト</param>
    /// <param name="_title">タイトル</param>
    /// <param name="_default">初期値(数値)</param>
    /// <param name="_decimalPlaces">小数点以下の桁数</param>
    /// <param name="_thousandsSeparator">3桁ずつに","をつけた表示にする</param>
    /// <returns>入力された数値</returns>
    public static double? ShowNumeric(Window _owner, string _prompt, double _default = 0, string _title = ""
                                    , int _decimalPlaces = 0, bool _thousandsSeparator = true)
    {
      // `_decimalPlaces` and `_thousandsSeparator` are passed to the numeric input control before
      // the default is shown.
      string title = (_title == string.Empty) ? GetProductName() : _title;

      InputBoxNumericWindow ibw = new InputBoxNumericWindow(_prompt, _default, title, _decimalPlaces, _thousandsSeparator);
      ibw.Owner = _owner;

      if (ibw.ShowDialog() == true)
      {
        return ibw.InputResult;
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Returns the password as a plain string.
    /// </summary>
    public static string ShowPassword(Window _owner, string _prompt, string _default = "", string _title = "")
    {
      string title = (_title == string.Empty) ? GetProductName() : _title;

      InputBoxPasswordWindow ibw = new InputBoxPasswordWindow(_prompt, _default, title);
      ibw.Owner = _owner;

      if (ibw.ShowDialog() == true)
      {
        return ibw.InputResult;
      }
      else
      {
        return null;
      }
    }
  }
}
