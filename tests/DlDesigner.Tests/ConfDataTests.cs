/*
 * Loads every palette XML file in the configuration's Parts folder and checks it against the rest
 * of the configuration. The file count must match, each part's type must be known, its type name
 * must be one of the localized PartsType resource strings, and its size must be positive. Every
 * set channel must use a listed channel type and a valid channel number, and every named image
 * must exist in both image folders. A palette control is then built from a clone of the property
 * and drawn, so a file that cannot be rendered also fails.
 */
using DlDesigner.Control;
using DlDesigner.Model;
using DlDesigner.Properties;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace DlDesigner.Tests
{
    /// <summary>
    /// The installed configuration data: the palette files and what they name.
    /// </summary>
    public class ConfDataTests
    {
        /// <summary>
        /// Both the file listing and the first image lookup resolve against this folder.
        /// </summary>
        private static readonly string partsDir = Path.Combine(GlobalConstant.CONF_DIR, "Parts");

        [Fact]
        public void EveryPaletteFileLoadsWithKnownTypesChannelsAndImages()
        {
            string[] files = Directory.GetFiles(partsDir, "*.xml");
            // The count is fixed, so adding or removing a palette file means changing this number.
            Assert.Equal(17, files.Length);
            // Reads the resource set for the current UI culture, creating it if needed and falling
            // back to parent cultures. It keeps the values of all keys that start with
            // "PartsType", so TypeName must equal one of those localized names.
            string[] names = Resources.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true).Cast<DictionaryEntry>()
                .Where(e => ((string)e.Key).StartsWith("PartsType")).Select(e => (string)e.Value).ToArray();
            foreach (string file in files)
            {
                PartsPropertyBase prop = PropertyControl.loadXmlPartsProp(file);
                string name = Path.GetFileName(file);
                Assert.NotNull(GlobalConstant.TYPE_STRING(prop.Type));
                Assert.Contains(prop.TypeName, names);
                Assert.True(prop.Width > 0 && prop.Height > 0, name);
                // Reflection finds every public DataIfProperty on the concrete property class. A
                // channel with an empty Type is unset and is skipped, so only configured channels
                // are checked.
                foreach (DataIfProperty channel in prop.GetType().GetProperties().Where(p => p.PropertyType == typeof(DataIfProperty))
                    .Select(p => (DataIfProperty)p.GetValue(prop)).Where(c => !string.IsNullOrEmpty(c.Type)))
                {
                    Assert.Contains(GlobalConstant.JSON_LIST(), j => j.Code == channel.Type);
                    // The channel number is compared as a string against the codes listed for that
                    // channel type on device type N.
                    Assert.Contains(GlobalConstant.CHNO_LIST(channel.Type, PRJ_DEV_TYPE.PRJ_DEV_TYPE_N), c => c.Code == channel.ChNo.ToString());
                }
                // Image names come from every string property whose name ends in "Image". An empty
                // name means no image and is skipped.
                foreach (string image in prop.GetType().GetProperties().Where(p => p.Name.EndsWith("Image") && p.PropertyType == typeof(string))
                    .Select(p => (string)p.GetValue(prop)).Where(i => !string.IsNullOrEmpty(i)))
                {
                    Assert.True(File.Exists(Path.Combine(partsDir, image)), name + ": " + image);
                    Assert.True(File.Exists(Path.Combine(GlobalConstant.CONF_DIR, "images", image)), name + ": " + image);
                }
                // The palette control reads the images and draws the part.
                new PartsControl(prop.Clone(), partsDir).refreshParts();
            }
        }
    }
}
