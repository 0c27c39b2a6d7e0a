using System;
using System.IO;
using System.Reflection;
using TeltaTro.Application;
using TeltaTro.Constants;
using TeltaTro.StyleResources;

namespace TeltaTro.Controls
{
    internal static class StyleHelper
    {
        /// <summary>
        /// Loads the Plan specific style file and recalculates the known styles.
        /// </summary>
        internal static void ResetPlanStyles()
        {
            // Resetting first stops a plan file chosen by an earlier call from surviving when no
            // plan file matches now.
            StyleProvider.StyleFile = StyleProvider.DefaultStyleFile;
            
            // Load the plan specific styles
            var planNames = TeltaTroConstants.SubscriptionPlan.Split(',');
            var assemblyLocation = Assembly.GetExecutingAssembly().Location;
            if (assemblyLocation != null)
            {
                // The first plan in listed order with an existing file wins. Names are not
                // trimmed, so a space after a comma becomes part of the file name.
                foreach (var planName in planNames)
                {
                    var planStyleFile = Path.Combine(Path.GetDirectoryName(assemblyLocation), "Styles\\MIPRO_" + planName + ".xml");
                    if (System.IO.File.Exists(planStyleFile))
                    {
                        StyleProvider.StyleFile = planStyleFile;
                        break;
                    }
                }
            }

            // This must follow the file choice so the styles are recalculated from the chosen
            // file.
            StyleProvider.ResetStyles();

            // Override the known styles if running inside MI Pro.
            // WARNING! ResetPlanStyles is called from within MI Core static constructor.
            // MI Provisioning should not be started when this method is executed. For this reason it checks for instance only.
            if ((MICore.Instance != null) && (StyleProvider.StyleFile == StyleProvider.DefaultStyleFile))
            {
                // Overrides apply only with the default style file. A failing override is written
                // to the console and the rest are still applied.
                foreach (var styleCollection in MICore.Instance.CoreController.GetStyleProviderOverrides())
                {
                    try
                    {
                        StyleProvider.SetStyleValue(styleCollection.Key, styleCollection.Value);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }    
            }            
        }
    }
}
