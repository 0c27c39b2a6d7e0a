/*
 * Checks the raster add-in's ribbon layout without building the ribbon. The tests read the
 * embedded ribbon XML from the commands assembly and match each command element's generic command
 * type against the control interface for its ControlType. They also confirm that both Rendering
 * groups hold every control the ribbon looks up, and they call the caption method on an instance
 * created without running its constructor.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using TeltaTro.RasterEngine.UI.Addin;
using TeltaTro.Types;
using Xunit;

namespace Tests
{
    /// <summary>
    /// AddInRibbon itself builds WPF ribbon records, which do not load under Mono; these tests check the ribbon
    /// layout it reads and its caption rule.
    /// </summary>
    public class AddInRibbonTests
    {
        /// <summary>
        /// The assembly is loaded by simple name in the static initializer, so a load failure fails
        /// every test in the class.
        /// </summary>
        private static readonly Assembly AddInAssembly = Assembly.Load("TeltaTro.RasterEngine.UI.Addin.Commands");

        private static XDocument RibbonMenu()
        {
            // The resource name must match the manifest name exactly, including the namespace
            // prefix.
            using (var stream = AddInAssembly.GetManifestResourceStream("TeltaTro.RasterEngine.UI.Resources.RasterRibbonMenu.xml"))
                return XDocument.Load(stream);
        }

        [Fact]
        public void RibbonMenu_EveryCommandFitsItsControl()
        {
            // The control interface AddInRibbon.CreateChildControl gives each ControlType.
            var controlInterfaces = new (string, Type)[]
            {
                ("Button", typeof(IRibbonButtonControl)), ("GalleryButton", typeof(IRibbonGalleryItem)),
                ("ToolButton", typeof(IRibbonToolButtonControl)), ("SplitButton", typeof(IRibbonSplitControl))
            }.ToDictionary(p => p.Item1, p => p.Item2);

            // Descendants also finds nested TabItems, but only elements that carry a Command
            // attribute are kept.
            var commands = RibbonMenu().Descendants("TabItem").Where(e => e.Attribute("Command") != null).ToList();

            // This guard stops the loop below from passing with no elements.
            Assert.NotEmpty(commands);
            foreach (var element in commands)
            {
                // The "`1" suffix asks for the generic type with one parameter. A null result is
                // reported by the next assertion with the command's name.
                var command = AddInAssembly.GetType("TeltaTro.RasterEngine.UI.Addin.Commands." + element.Attribute("Command").Value + "`1");
                Assert.True(command != null, element.Attribute("Command").Value);
                // What MakeGenericType checks (the commands' WPF fields keep them from loading under Mono).
                var control = controlInterfaces[element.Attribute("ControlType").Value];
                // Every constraint on the type parameter must accept the control interface. For
                // example, a constraint of IRibbonButtonControl passes for a Button element.
                foreach (var constraint in command.GetGenericArguments()[0].GetGenericParameterConstraints())
                    Assert.True(constraint.IsAssignableFrom(control), command.Name + " over " + control.Name);
            }
        }

        [Fact]
        public void RibbonMenu_BothRenderingGroupsHoldTheControlsTheRibbonLooksUp()
        {
            // Only top-level TabItems named Rendering count here; groups nested deeper are not
            // included.
            var rendering = RibbonMenu().Root.Elements("TabItem").Where(e => (string)e.Attribute("Name") == "Rendering").ToList();

            // There must be exactly two groups, in document order: first the plain one, then the
            // contextual one. A missing attribute casts to null and counts as false, and the
            // attribute name is spelled as the XML has it.
            Assert.Equal(new[] { false, true }, rendering.Select(g => (string)g.Attribute("IsContexualTab") == "true").ToArray());
            foreach (var group in rendering)
            {
                var names = group.Descendants("TabItem").Select(e => (string)e.Attribute("Name")).ToList();
                // Each of the 18 names must appear somewhere beneath each group.
                foreach (var name in new[] { "ColorTableContainer", "CustomColorTable", "ButtonColorTable", "ColorStretchContainer", "HillshadeContainer",
                    "FieldMapping", "DisplayMode", "PseudoDisplayMode", "RgbDisplayMode", "ClassifiedDisplayMode", "PseudoBandMapping",
                    "RgbBandMapping", "CustomBandMapping", "ButtonBandMapping", "Smoothness", "RenderingTemplate", "LoadTemplate", "ButtonRenderingTemplate" })
                    Assert.Contains(name, names);
            }
        }

        [Fact]
        public void GetDisplaySplitCaption_ShortensLongCaptions()
        {
            // Because no constructor runs, GetDisplaySplitCaption must not rely on state that the
            // constructor sets.
            var ribbon = (AddInRibbon)FormatterServices.GetUninitializedObject(typeof(AddInRibbon));

            // The eleven-letter caption is cut to its first six letters plus "...", while the
            // three-letter caption passes through unchanged.
            Assert.Equal("Pseudo...", ribbon.GetDisplaySplitCaption("Pseudocolor"));
            Assert.Equal("RGB", ribbon.GetDisplaySplitCaption("RGB"));
        }
    }
}
