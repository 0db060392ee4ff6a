namespace Manager.ViewModel
{
    /// <summary>
    /// One waiting job of the selected sentinel, from a line of the service's job list
    /// ("name\tdate\tsize\tpath"); "(...)" stands for the jobs left out of a long list.
    /// </summary>
    public class JobItem
    {
        public JobItem(string name, string date, string size, string path)
        {
            Name = name;
            Date = date;
            Size = size;
            Path = path;
        }

        public string Name { get; private set; }

        public string Date { get; private set; }

        public string Size { get; private set; }

        public string Path { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
