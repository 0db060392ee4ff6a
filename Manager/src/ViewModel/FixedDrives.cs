/*
 * Wraps a drive root path and shows it without trailing backslashes, so C:\ displays as C:.
 */
namespace Manager.ViewModel
{
    public class FixedDrives
    {
        public string Path { get; set; }

        public string Name { get; set; }

        public FixedDrives(string path)
        {
            Path = path;
            Name = path.TrimEnd('\\');
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
