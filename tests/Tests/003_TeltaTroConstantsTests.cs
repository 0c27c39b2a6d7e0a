/*
 * Writes the registered owner as a string and the organization as an integer under the versioned
 * machine key, then expects the owner to read back and the organization to come back null. The key
 * tree is deleted afterwards, whatever the asserts do.
 */
using Microsoft.Win32;
using TeltaTro.Constants;
using Xunit;

namespace Tests
{
    public class TeltaTroConstantsTests
    {
        [Fact]
        public void RegisteredOwnerAndOrg_AreReadFromTheVersionedMachineKey()
        {
            // The key is the core's software path plus the integer version, as the installer writes it.
            string path = ConstantsC.RegAppSoftware() + @"\" + TeltaTroConstants.TeltaTroVersion;
            using (var key = Registry.LocalMachine.CreateSubKey(path))
            {
                key.SetValue(ConstantsC.RegRegisteredOwnerPath(), "Ada Owner");
                // An integer rather than a string, so the assert below shows that a value of
                // another type reads as null.
                key.SetValue(ConstantsC.RegRegisteredOrganizationPath(), 42);
            }
            try
            {
                Assert.Equal("Ada Owner", TeltaTroConstants.RegisteredOwner);
                Assert.Null(TeltaTroConstants.RegisteredOrg);
            }
            finally
            {
                // False: no exception when the subtree is already gone.
                Registry.LocalMachine.DeleteSubKeyTree(path, false);
            }
        }
    }
}
