/*
 * Turns a service UserListItem into a list row with a name, a password, the numeric level and one
 * boolean flag per level, without change notification.
 */
using GalaSoft.MvvmLight;
using WcfLauncher.RemoteManager;

namespace Manager.ViewModel
{
	public class UserViewListItem : ObservableObject
	{
        public string Name { get; set; }

	    public string Password { get; set; }

	    public bool AdministrateLevel { get; set; }

	    public bool ManageLevel { get; set; }

	    public bool OperateLevel { get; set; }

	    public bool ControlLevel { get; set; }

	    public int Level { get; set; }

        /// <summary>
        /// Set by UserManager on the first user of each reload.
        /// </summary>
        public bool IsBuildIn { get; set; }

        public UserViewListItem(UserListItem user)
        {
            Name = user.UserName;
	        Password = user.Password;
            
            Level = user.Level;
			// Levels are cumulative: 2 sets Control and Operate, and 4 sets all four flags. Any
			// other value, such as 0 or 5, leaves every flag false while Level keeps the raw
			// number.
			switch (user.Level) 
			{
				case 1:
					ControlLevel = true;
					break;
                case 2:
                    ControlLevel = true;
                    OperateLevel = true;
                    break;
                case 3:
                    ControlLevel = true;
                    OperateLevel = true;
                    ManageLevel = true;
                    break;

                case 4:
                    ControlLevel = true;
                    OperateLevel = true;
                    ManageLevel = true;
                    AdministrateLevel = true;
                    break;
            }
        }

        public override string ToString()
        {
            return Name;
        }
	}
}
