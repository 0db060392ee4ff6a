using System;
using System.IO;
using System.Linq;
using DorvaRia.Enums;
using Mapper.ViewModel;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// The map designer's view models (Mapper), run without WPF: a map made through the
	/// new-file wizard is saved, opened again through DorvaRia and previewed on its sample.
	/// </summary>
	public class MapperTests : IDisposable
	{
		/// <summary>
		/// Each test object gets its own folder, so tests running side by side never share the
		/// sample or the saved map.
		/// </summary>
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "mapper-" + Guid.NewGuid().ToString("N"));

		public MapperTests()
		{
			Directory.CreateDirectory(_dir);
		}

		public void Dispose()
		{
			Directory.Delete(_dir, true);
		}

		/// <summary>
		/// Writes the sample, points the wizard at it and at the map path, and leaves the MapFile
		/// page, so callers start on TextBreak.
		/// </summary>
		private NewFileViewModel Wizard(string sample, string map)
		{
			File.WriteAllText(Path.Combine(_dir, "sample.txt"), sample);
			var wizard = new NewFileViewModel(new MainViewModel { MapFilename = Path.Combine(_dir, map) })
			{
				DataFile = Path.Combine(_dir, "sample.txt")
			};
			wizard.Next();										// MapFile
			return wizard;
		}

		/// <summary>
		/// Takes the first option of that kind on the current page and leaves the page; First
		/// throws if the page offers none.
		/// </summary>
		private static void Choose(BaseWizardViewModel wizard, OptionKind kind)
		{
			wizard.SelectedOption = wizard.AllOptions.First(o => o.Kind == kind);
			wizard.Next();
		}

		[Fact]
		public void WizardMapIsSavedLoadsAgainAndPreviewFindsTheVariables()
		{
			// The form feed "\f" splits the sample into two blocks, matched by the "{FF}" break
			// text; the spaces around "John" are what the Trim below removes.
			NewFileViewModel wizard = Wizard("Name:  John \r\nCity: Paris\r\n\fName: Anna\r\nCity: Rome\r\n", "orders");
			wizard.UseBreak = true;
			wizard.BreakText = "{FF}";
			wizard.Next();										// TextBreak
			Choose(wizard, OptionKind.Zone);
			wizard.ZoneName = "Name";
			wizard.Next();
			wizard.StartChoice.Mark = "Name:";
			wizard.EndChoice.Characters = "{CR}{LF}";			// until the end of the line
			wizard.Next();										// ZoneSearch
			// Without Trim the value read after "Name:" keeps its spaces and "1 John" would not
			// match.
			wizard.SelectedTransformation = wizard.Transformations.First(t => t.Code == Transformation.Trim);
			wizard.AddTransCommand.Execute(null);
			wizard.Next();										// ZoneTransformation
			// Finish is only asserted from ZoneTypes, the page every option path ends on here.
			Assert.Equal("ZoneTypes", wizard.CurrentPage);
			Assert.True(wizard.Finish(), wizard.Message);

			var main = new MainViewModel();
			Assert.True(main.OpenMap(Path.Combine(_dir, "orders.map")), main.Message);
			Assert.Equal(new[] { "Name" }, main.Zones);
			var preview = new PreviewViewModel(main);
			Assert.Equal(0, preview.Run());
			// Block numbers start at 1: John is read in block 1, Anna in block 2.
			Assert.Equal(new[] { "1 John", "2 Anna" },
				preview.Variables.Where(v => v.Name == "Name").Select(v => v.Block + " " + v.Value));
		}

		[Fact]
		public void TableSubStructureGivesOneVariablePerColumn()
		{
			// No break text is set, so the whole sample is one block.
			NewFileViewModel wizard = Wizard("ORDER 12\r\nref;qty\r\nA7;3\r\nEND\r\n", "table");
			wizard.Next();										// TextBreak: one block
			Choose(wizard, OptionKind.SubStructure);
			wizard.ZoneName = "Lines";
			wizard.Next();
			// The zone starts after the first line break, at the header row "ref;qty", and ends at
			// "END".
			wizard.StartChoice.Mark = "{CR}{LF}";
			wizard.EndChoice.Method = wizard.EndChoice.Methods.First(m => m.Code == SeekCode.Mark);
			wizard.EndChoice.Mark = "END";
			wizard.Next();										// ZoneSearch
			wizard.SubStructureType = 0;
			wizard.Next();										// SubStructureType
			wizard.Next();										// TableFormat: header row and rows
			wizard.TableSeparator = ";";
			wizard.Next();										// TableSeparator
			Assert.Equal("ZoneTypes", wizard.CurrentPage);
			Assert.True(wizard.Finish(), wizard.Message);

			var preview = new PreviewViewModel(wizard.Owner);
			Assert.Equal(0, preview.Run());
			// Last takes the final variable of each name, the one from the data row "A7;3".
			Assert.Equal("A7", preview.Variables.Last(v => v.Name == "ref").Value);
			Assert.Equal("3", preview.Variables.Last(v => v.Name == "qty").Value);
		}

		[Fact]
		public void PolyzoneGivesOneVariablePerItem()
		{
			// "<A= 1>" has a space after "=", so "A=1" only comes out once the values are trimmed.
			NewFileViewModel wizard = Wizard("ITEMS\r\n<A= 1>\r\n<B=2>\r\n", "items");
			wizard.Next();										// TextBreak: one block
			Choose(wizard, OptionKind.Polyzone);
			wizard.PolyzoneName = "Items";
			wizard.Next();
			wizard.PolyzoneSeparator = "=";
			wizard.Next();
			wizard.StartChoice.Mark = "<";
			wizard.EndChoice.Mark = ">";
			wizard.Next();										// PolyzoneTextSearch
			// Names are left as read; AddTrans1Command adds Trim to the values only.
			wizard.Next();										// names: no transformation
			wizard.SelectedTransformation = wizard.Transformations.First(t => t.Code == Transformation.Trim);
			wizard.AddTrans1Command.Execute(null);
			wizard.Next();										// values trimmed
			Assert.Equal("ZoneTypes", wizard.CurrentPage);
			Assert.True(wizard.Finish(), wizard.Message);

			var preview = new PreviewViewModel(wizard.Owner);
			Assert.Equal(0, preview.Run());
			// Variables whose names start with "@" are left out, so only the two items are
			// compared.
			Assert.Equal(new[] { "A=1", "B=2" },
				preview.Variables.Where(v => !v.Name.StartsWith("@")).Select(v => v.Name + "=" + v.Value));
		}

		[Fact]
		public void ZoneNameAlreadyUsedKeepsThePage()
		{
			NewFileViewModel wizard = Wizard("A=1\r\n", "names");
			wizard.Next();
			Choose(wizard, OptionKind.Zone);
			wizard.ZoneName = "Code";
			wizard.Next();
			// Two Back calls return to the option page, so the second zone is named while "Code"
			// already exists.
			wizard.Back();
			wizard.Back();
			Choose(wizard, OptionKind.Zone);
			// Differs from "Code" only in case; the wizard must still refuse it and stay on
			// ZoneName.
			wizard.ZoneName = "code";
			wizard.Next();
			Assert.Equal("ZoneName", wizard.CurrentPage);
			Assert.NotEqual(string.Empty, wizard.Message);
		}

		[Fact]
		public void RenameIsRefusedForAUsedNameAndRenamesTheZone()
		{
			var main = new MainViewModel();
			main.Miner.MainDoc.AnyBlock.CreateZone("Name");
			main.Miner.MainDoc.AnyBlock.CreateZone("City");
			// "city" differs from "City" only in case; the indexer reports the clash for Name and
			// Apply refuses.
			var rename = new RenameViewModel(main, "Name") { Name = "city" };
			Assert.NotNull(rename["Name"]);
			Assert.False(rename.Apply());
			rename.Name = "Customer";
			Assert.Null(rename.Error);
			Assert.True(rename.Apply());
			// The renamed zone keeps its place, before City.
			Assert.Equal(new[] { "Customer", "City" }, main.Zones);
			Assert.Equal("Customer", main.Miner.MainDoc.AnyBlock.Zones["Customer"].Name);
		}
	}
}
