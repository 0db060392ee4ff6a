/*
 * Event data carrying a job list string and the id it belongs to, both fixed at construction and
 * read-only afterwards.
 */
namespace KernelModel.KernelEvents
{
	using System;

	public class JobListEventArgs : EventArgs
	{
		private string _id;
		private string _jobList;

		public string Id
		{
			get { return _id; }
			private set { _id = value; }
		}

		public string JobList
		{
			get { return _jobList; }
			private set { _jobList = value; }
		}

		public JobListEventArgs(string id, string jobList)
		{
			Id = id;
			JobList = jobList;
		}
	}
}
