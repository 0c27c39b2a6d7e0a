/*
 * Property-grid filter that decides, row by row, whether a property is hidden for the selected
 * view model. Each row starts visible and the rules below can only hide it, so any matching rule
 * hides the row. Derived filters call this first and then add their own rules.
 */
using System;
using System.Linq;
using System.Windows;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;

namespace TeltaTro.RasterEngine.UI.Controls
{
    public class BaseFilter : IDataFilter
    {
        public virtual void Filter(Object selectedObject, IPropertyItem item, DataFilterEventArgs args)
        {
            args.IsHidden = false;

            if(new [] { "ID_Compression","ID_CompressionTypes","ID_CompressionLevel","ID_CompressionOverview", "ID_OutputSettings_EncodingType" }.Contains(item.PropertyId))
            {
                var root = item.ParentItem;
                while (!(root is RootPropertyGridItem))
                    root = root.ParentItem;
                var propertyValue = ((PropertyGridItem)(RootPropertyGridItem)root).PropertyValue;
                var allowedExtensions = RasterConfiguration.AppSettings["AllowedExtensionForCompressionSetting"].Split(new[]{ ',' });
            }

            // Band rows are matched by localized display name or by ID; they show only for
            // multi-field-band view models outside batch mode.
            if(item.PropertyName == Resources.Strings.ResourceManager.GetString("Field_Band") || item.PropertyId.Equals("ID_FieldBandSelect"))
            {
                if ((selectedObject is ViewModelBase) && !(selectedObject as ViewModelBase).IsMultiFieldBand)
                    args.IsHidden = true;
                if (selectedObject is IBatchProcessable && (selectedObject as IBatchProcessable).IsBatchMode)
                    args.IsHidden = true;

            }

            // During gridding, exactly one of the single-file and multi-file input rows shows,
            // chosen by IsMultiFileInputGridding.
            if(item.PropertyId.Equals("Id_SingleFileInput") && (selectedObject is GridCreationViewModel) && (selectedObject as GridCreationViewModel).IsMultiFileInputGridding)
            {
                    args.IsHidden = true;
            }

            if (item.PropertyId.Equals("ID_Gridding_MultiFileInput") && (selectedObject is GridCreationViewModel) && !(selectedObject as GridCreationViewModel).IsMultiFileInputGridding)
            {
                    args.IsHidden = true;
            }

            // In batch mode the multi-file selectors appear and the single input-file row, matched
            // by its localized name, is hidden; outside batch mode the selectors are hidden.
            if(selectedObject is IBatchProcessable)
            {
                var batchItem = selectedObject as IBatchProcessable;
                if (item.PropertyId.Equals("ID_BatchProcessing_MultiFileInput") || item.PropertyId.Equals("ID_MultiFileInputSelector"))
                {
                    if(!batchItem.IsBatchMode)
                        args.IsHidden = true;
                }
                else if (item.PropertyName.Equals(Strings.ResourceManager.GetString("Common_InputFile")) &&
                         batchItem.IsBatchMode)
                {
                    args.IsHidden = true;
                }
            }
        }
    }
}
