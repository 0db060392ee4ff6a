using System.IO;

namespace DorvaRia
{
	/// <summary>
	/// Cible d'un document : le nom donné par l'appariement et le document (étiquette) à utiliser
	/// </summary>
	public class Target : NamedObject
	{
		private const byte ClassVersion = 1;

		public string Document { get; set; }

		public Target(string name, string document)
			: base(name)
		{
			Document = document ?? string.Empty;
		}

		//Copy
		public Target(Target that)
			: this(that.Name, that.Document)
		{
		}

		public void Serialize(BinaryWriter w)
		{
			w.Write(ClassVersion);
			Variant.Write(w, Name);
			Variant.Write(w, Document);
		}

		public void DeSerialize(BinaryReader r)
		{
			byte v = r.ReadByte();
			if (v != ClassVersion) return;
			Name = Variant.Read(r, string.Empty);
			Document = Variant.Read(r, string.Empty);
		}

		public override string ToString()
		{
			return Document;
		}
	}
}
