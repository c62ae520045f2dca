/*
 * Checks the shipped theme and the built assembly by reading them as files, without creating any
 * WPF objects. Template finds a control's ControlTemplate through its Style's TargetType, Named
 * finds an element by x:Name inside that template, and Shows works out which value a part displays
 * under given trigger conditions. Each control test asserts a part's default picture or visibility
 * and what it becomes once triggers hold. The last test reads the DLL's metadata to confirm that
 * ThemeInfo points at the source assembly and that the compiled resources contain the generic
 * theme.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Resources;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace CommonControl.Tests
{
    public class ThemeTests
    {
        static readonly XNamespace P = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        /// <summary>
        /// Parsed once and shared by every template lookup; the file is expected in the test output
        /// directory.
        /// </summary>
        static readonly XDocument Theme = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Generic.xaml"));

        static XElement Template(string control)
        {
            // The TargetType must match the exact text "{x:Type local:Name}". Single throws when
            // there is not exactly one such Style, or not exactly one ControlTemplate inside it.
            return Theme.Root.Elements(P + "Style")
                .Single(s => (string)s.Attribute("TargetType") == "{x:Type local:" + control + "}")
                .Descendants(P + "ControlTemplate").Single();
        }

        static XElement Named(XElement template, string name)
        {
            // Searches the whole template, so a name used twice or not at all makes Single throw.
            return template.Descendants().Single(e => (string)e.Attribute(X + "Name") == name);
        }

        /// <summary>
        /// What the named element's property shows while the given "Property=Value" pairs hold:
        /// its own attribute, then each matching trigger in order; a binding gives the property it reads.
        /// </summary>
        static string Shows(XElement template, string name, string property, params string[] values)
        {
            // Starts from the element's own attribute, which is null when it is absent.
            string shown = (string)Named(template, name).Attribute(property);
            // Triggers are visited in document order, so when several match, the setter from the
            // later trigger wins. The Pause checks below depend on this.
            foreach (XElement trigger in template.Descendants(P + "Trigger"))
            {
                // Conditions match as exact text; for example, the pair SuctionState=2 matches
                // only a trigger whose Value is exactly "2".
                if (!values.Contains(trigger.Attribute("Property").Value + "=" + trigger.Attribute("Value").Value))
                    continue;
                foreach (XElement setter in trigger.Elements(P + "Setter"))
                {
                    if ((string)setter.Attribute("TargetName") == name && (string)setter.Attribute("Property") == property)
                        shown = (string)setter.Attribute("Value");
                }
            }
            // Captures the first word after the binding keyword, so "{TemplateBinding
            // ImageTSource}" gives "ImageTSource". A null value is searched as "", which fails to
            // match, and null is then returned.
            Match binding = Regex.Match(shown ?? "", @"^\{(?:TemplateBinding|Binding) (\w+)");
            return binding.Success ? binding.Groups[1].Value : shown;
        }

        [Fact]
        public void CcSingleImageShowsThePictureOfItsValueInPartImage()
        {
            XElement template = Template("CcSingleImage");
            Assert.Equal(P + "Image", Named(template, "PART_Image").Name);
            Assert.Equal("ImageFSource", Shows(template, "PART_Image", "Source"));
            Assert.Equal("ImageTSource", Shows(template, "PART_Image", "Source", "ImageValue=True"));
        }

        [Fact]
        public void CcPumpShowsItsSuctionPauseAndCoolingPicturesInsidePartPump()
        {
            XElement template = Template("ccPump");
            XElement pump = Named(template, "PART_Pump");
            Assert.Equal(P + "Grid", pump.Name);
            Assert.Equal("Transparent", (string)pump.Attribute("Background"));
            Assert.Equal(3, pump.Elements(P + "Image").Count());
            // Even with both triggers holding, the Across part must still resolve to Across.
            Assert.Equal("Across", Shows(template, "Across", "Source", "Pause=True", "AbsorbState=True"));

            // The array index is the SuctionState value; for example, state 2 expects
            // SuctionRunning.
            string[] suction = { "SuctionStop", "SuctionStart", "SuctionRunning", "SuctionClear", "Empty" };
            for (int state = 0; state < suction.Length; state++)
            {
                Assert.Equal(suction[state], Shows(template, "Suction", "Source", "SuctionState=" + state));
                // Pause=True must override every suction state. Under Shows, that holds only if
                // the Pause setter follows the SuctionState setters in the template.
                Assert.Equal("SuctionPause", Shows(template, "Suction", "Source", "SuctionState=" + state, "Pause=True"));
            }
            Assert.Equal("CoolPump_F", Shows(template, "CoolPump", "Source"));
            Assert.Equal("CoolPump_T", Shows(template, "CoolPump", "Source", "AbsorbState=True"));
        }

        [Fact]
        public void CcPumpDiagramStacksItsThreePicturesInOrder()
        {
            XElement grid = Template("ccPumpDiagram").Element(P + "Grid");
            // Compares the raw Source text of the direct Image children, in their order, without
            // resolving the bindings.
            Assert.Equal(new[] { "{TemplateBinding SuctionState}", "{TemplateBinding Pause}", "{TemplateBinding CoolPump}" },
                grid.Elements(P + "Image").Select(i => (string)i.Attribute("Source")));
        }

        [Fact]
        public void CcRubberShowsEachPairByItsValueAndItsConveyorAndMovingPartsOnlyWhenPresent()
        {
            XElement template = Template("ccRubber");
            XElement row = template.Element(P + "StackPanel");
            Assert.Equal("Horizontal", (string)row.Attribute("Orientation"));
            Assert.Equal("ScaleImage", Shows(template, "Scale", "Source"));
            Assert.Equal("ConveyorImage", Shows(template, "Conveyor", "Source"));

            var pairs = new[]
            {
                ("ScaleRun", "ScaleRunValue", "RunImage", "StopImage"),
                ("ScaleSensor", "ScaleSensorValue", "Sensor_T_Image", "Sensor_F_Image"),
                ("ConveyorRun", "ConveyorRunValue", "RunImage", "StopImage"),
                ("ConveyorSensor", "ConveyorSensorValue", "Sensor_T_Image", "Sensor_F_Image"),
                ("Discharge", "DischargeValue", "RunImage", "StopImage"),
                ("Foreward", "ForewardValue", "RunImage", "StopImage"),
                ("Reversal", "ReversalValue", "RunImageR", "StopImageR"),
                ("ForwardLimit", "ForwardLimitValue", "Sensor_T_Image", "Sensor_F_Image"),
                ("RetreatLimit", "RetreatLimitValue", "Sensor_T_Image", "Sensor_F_Image"),
                ("ForwardInPlace", "ForwardInPlaceValue", "Sensor_T_Image", "Sensor_F_Image"),
                ("RetreatInPlace", "RetreatInPlaceValue", "Sensor_T_Image", "Sensor_F_Image"),
            };
            // The false picture must come from the element's own attribute with no trigger
            // involved, and the true picture from a trigger on the value.
            foreach (var (name, value, whenTrue, whenFalse) in pairs)
            {
                Assert.Equal(whenFalse, Shows(template, name, "Source"));
                Assert.Equal(whenTrue, Shows(template, name, "Source", value + "=True"));
            }

            foreach (var (part, value, members) in new[]
            {
                ("ConveyorPart", "ConveyorExist", new[] { "Conveyor", "ConveyorRun", "ConveyorSensor" }),
                ("MovingPart", "IsMovingRubber", new[] { "Foreward", "Reversal", "ForwardLimit", "RetreatLimit", "ForwardInPlace", "RetreatInPlace" }),
            })
            {
                // Checks only direct children, by name and in order; a child without x:Name yields
                // null and fails the comparison.
                Assert.Equal(members, Named(template, part).Elements().Select(e => (string)e.Attribute(X + "Name")));
                Assert.Equal("Collapsed", Shows(template, part, "Visibility"));
                Assert.Equal("Visible", Shows(template, part, "Visibility", value + "=True"));
            }
        }

        [Fact]
        public void AssemblyPointsWpfAtItsOwnGenericTheme()
        {
            // Reads the built DLL as a PE file instead of loading it.
            using var pe = new PEReader(File.OpenRead(Path.Combine(AppContext.BaseDirectory, "CommonControl.dll")));
            MetadataReader metadata = pe.GetMetadataReader();

            // Follows the constructor to a MemberReference whose parent is a TypeReference, which
            // is how an attribute type from another assembly is referenced. Single fails unless
            // exactly one ThemeInfoAttribute is found.
            CustomAttribute themeInfo = metadata.GetAssemblyDefinition().GetCustomAttributes()
                .Select(metadata.GetCustomAttribute)
                .Single(a => metadata.GetString(metadata.GetTypeReference((TypeReferenceHandle)metadata.GetMemberReference((MemberReferenceHandle)a.Constructor).Parent).Name) == "ThemeInfoAttribute");
            BlobReader arguments = metadata.GetBlobReader(themeInfo.Value);
            // Skips the two-byte prolog that ECMA-335 places before a custom attribute's fixed
            // arguments. The two enum arguments that follow are stored as 32-bit integers.
            arguments.ReadUInt16();
            Assert.Equal((0, 1), (arguments.ReadInt32(), arguments.ReadInt32()));   // None, SourceAssembly

            ManifestResource resource = metadata.ManifestResources.Select(metadata.GetManifestResource)
                .Single(r => metadata.GetString(r.Name) == "CommonControl.g.resources");
            // The CLI header's resources directory holds all embedded managed resources, and each
            // resource's Offset is measured from its start.
            BlobReader blob = pe.GetSectionData(pe.PEHeaders.CorHeader.ResourcesDirectory.RelativeVirtualAddress).GetReader();
            blob.Offset = (int)resource.Offset;
            // Each embedded resource begins with a 4-byte length, followed by that many bytes.
            byte[] bytes = blob.ReadBytes(blob.ReadInt32());
            using var reader = new ResourceReader(new MemoryStream(bytes));
            // WPF compiles Themes/Generic.xaml into BAML stored under a lowercase key in the
            // g.resources resource.
            Assert.Contains("themes/generic.baml", reader.Cast<DictionaryEntry>().Select(e => (string)e.Key));
        }
    }
}
