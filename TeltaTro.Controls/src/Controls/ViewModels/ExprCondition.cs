/*
 * Holds a condition made of two aliases, a condition type and a Level number, shown in the UI with
 * a fixed grey table image.
 */
using System;
using System.Windows;
using System.Windows.Media;
using TeltaTro.MelsaNex;

namespace TeltaTro.Controls.ViewModels
{
    public class ExprCondition: ConditionBase
    {
        public string Alias1 { get; set; }
        public string Alias2 { get; set; }        
        public ConditionType ConditionType { get; set; }

        public int Level { get; set; }

        /// <summary>
        /// Expression-bodied, so each read builds a new Uri for the same pack resource.
        /// </summary>
        public override Uri ImageSource => new Uri("pack://application:,,,/miui;component/images/table-grey.png", UriKind.RelativeOrAbsolute);
    }
}
