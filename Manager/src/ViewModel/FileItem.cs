/*
 * Stores a file path lower-cased and, in its original case, the name after the last backslash,
 * which ToString shows.
 */
namespace Manager.ViewModel
{
    public class FileItem
    {
        public string Path { get; private set; }

        public string Name { get; private set; }

        public FileItem(string path)
        {
            Path = path.ToLower();
            Name = path.Substring(path.LastIndexOf('\\') + 1);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
