/*
 * Saves and loads mini toolbar item states through a per-test file, and switches layout
 * customizations through the shared serializer. Files are written to the local application data
 * folder and deleted in finally blocks.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using TeltaTro.Constants;
using TeltaTro.Controls;
using Xunit;

namespace Tests
{
    public class MiniToolBarSerializerTests
    {
        public MiniToolBarSerializerTests()
        {
            // The host creates its local application data folder at start; the serializers write into it.
            Directory.CreateDirectory(TeltaTroConstants.TeltaTroLocalAppDataFolder);
        }

        [Fact]
        public void ItemStates_SaveThenLoad_GivesTheSameItems()
        {
            // A GUID in the name gives each run its own file.
            var serializer = new MiniToolBarItemStatesSerializer("MiniToolBar.Test." + Guid.NewGuid().ToString("N") + ".xml");
            var states = new MiniToolBarItemStates();
            states.Add(new MiniToolBarItemState("Select", "Tools", 0, "Select", "pack://application:,,,/x.png"));
            states.Add(new MiniToolBarItemState("ZoomIn", "Tools", 1, "Zoom In", string.Empty));
            try
            {
                serializer.Save(states, MiniToolBarCustomizationType.Mapper);
                var loaded = serializer.Load();

                Assert.Equal(2, loaded.Count);
                // IndexOfItem matches both the name and the group, so the same name under "Map"
                // gives -1.
                Assert.Equal(1, loaded.IndexOfItem("ZoomIn", "Tools"));
                Assert.Equal(-1, loaded.IndexOfItem("ZoomIn", "Map"));
                Assert.Equal("Zoom In", loaded[1].Label);
                Assert.Equal(1, loaded[1].RowIndex);
                // An index past the end returns null rather than throwing.
                Assert.Null(loaded[2]);
            }
            finally
            {
                // Delete reports true only when it removed a file.
                Assert.True(serializer.Delete());
            }
            // With the file gone, Load returns null and a second Delete returns false.
            Assert.Null(serializer.Load());
            Assert.False(serializer.Delete());
        }

        [Fact]
        public void Customizations_SwitchToUnknownName_FallsBackToSystemDefault_AndIsWritten()
        {
            // Instance() returns a shared serializer, so its layout file must be removed at the
            // end.
            var serializer = MiniToolbarCustomizationSerializer.Instance();
            var customizations = new MiniToolbarCustomizations
            {
                DefaultCustomization = "Mine",
                CustomizationStates = new MiniToolBarCustomizationStates
                {
                    new MiniToolBarCustomizationState { CustomizationName = "Mine", FileName = "Mine.xml" },
                    new MiniToolBarCustomizationState { CustomizationName = MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName, FileName = "Default.xml" }
                }
            };
            try
            {
                serializer.Save(customizations, MiniToolBarCustomizationType.Layout, false);
                // The system default state is not listed among the customization names.
                Assert.Equal(new[] { "Mine" }, serializer.GetCustomizationNames(MiniToolBarCustomizationType.Layout));
                Assert.Equal("Mine", serializer.GetAppliedCustomizationName(MiniToolBarCustomizationType.Layout));

                // A name that matches no state falls back to the system default.
                serializer.SwitchCustomization("NoSuchName", MiniToolBarCustomizationType.Layout);

                Assert.True(serializer.IsSystemDefaultCustomizedApplied(MiniToolBarCustomizationType.Layout));
                // The layout file name carries the current UI culture name, e.g.
                // "MiniToolBar.LayoutState.en-US.xml".
                var file = Path.Combine(TeltaTroConstants.TeltaTroLocalAppDataFolder,
                    $"MiniToolBar.LayoutState.{System.Threading.Thread.CurrentThread.CurrentUICulture.Name}.xml");
                using (var reader = new StreamReader(file))
                {
                    // Reads the file directly, so the check covers what reached disk and not just
                    // the serializer's memory.
                    var written = (MiniToolbarCustomizations)new XmlSerializer(typeof(MiniToolbarCustomizations)).Deserialize(reader);
                    Assert.Equal(MiniToolbarCustomizationSerializer.SystemDefaultCustomizationName, written.DefaultCustomization);
                    // Both states are kept, and "Mine" stays first.
                    Assert.Equal(2, written.CustomizationStates.Count);
                    Assert.Equal(0, written.CustomizationStates.IndexOfItem("Mine"));
                }
            }
            finally
            {
                serializer.DeleteFile(MiniToolBarCustomizationType.Layout);
            }
            // Once the file is deleted, there are no layout customizations left.
            Assert.False(MiniToolbarCustomizationSerializer.HasLayoutCustomizations);
        }
    }
}
