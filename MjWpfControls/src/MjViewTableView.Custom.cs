/*
 * Declares the handler signature for column customization events, carrying the sender and a
 * ControlCustomizationEventArgs.
 */
using System;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DevExpress.Data;

namespace MjWpfControls
{
    public delegate void CustomizeColumnEventHandler(Object source, ControlCustomizationEventArgs e);
}
