/*
 * Wraps the server login credentials of the e-mail settings, writing Login and Password straight
 * to the model. Login is validated only while the parent has server authentication on and Google
 * authentication off. The parent calls RaiseProperties when those flags change, so bindings
 * recheck Login when the mode changes.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight;
using Manager.Controls;
using Resources = Manager.Properties.Resources;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.ServiceModel;
using WcfLauncher.RemoteManager;
using IDataErrorInfo = System.ComponentModel.IDataErrorInfo;

namespace Manager.ViewModel
{
    public class FenritorEmailServerAuthentificationViewModel : ViewModelBase, IDataErrorInfo
    {
        private const string LoginValidationPattern = @"^\w+([-+.']\w+)*@?\w+([-.]\w+)*\.?\w+([-.]\w+)*$";

        private EmailServerAuthentification _model;

        /// <summary>
        /// Both arguments are required; a null parent or model throws ArgumentNullException.
        /// </summary>
        public FenritorEmailServerAuthentificationViewModel(FenritorEmailReportSettingsViewModel parent, EmailServerAuthentification model)
        {
            Parent = parent ?? throw new ArgumentNullException("parent");
            _model = model ?? throw new ArgumentNullException("model");
            
        }

        public MainViewModel Owner => Parent.Owner;

        public FenritorEmailReportSettingsViewModel Parent { get; private set; }

        public string Login
        {
            get
            {
                return _model.Login;
            }
            set
            {
                if (_model.Login == value)
                {
                    return;
                }

                _model.Login = value;

                RaisePropertyChanged("Login");
            }
        }

        public string Password
        {
            get
            {
                return _model.Password;
            }
            set
            {
                if (_model.Password == value)
                {
                    return;
                }

                _model.Password = value;

                RaisePropertyChanged("Password");
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get;
            private set;
        }

        public string this[string columnName]
        {
            get
            {
                if(columnName == "Login")
                {
                    if((Parent.UseServerAuthentification) && (!Parent.UseGoogleAuthentification))
                    {
                        // A null Login always fails. A login exactly two characters long, such as
                        // "ab", is accepted without the pattern check. Any other length must match
                        // the pattern, so an empty string fails.
                        if(Login == null || (Login.Length != 2 && !Regex.IsMatch(Login, LoginValidationPattern)))
                        {
                            return Resources.EmailFormatIncrorrect;
                        }
                    }
                }
                return string.Empty;
            }
        }        

        #endregion

        internal EmailServerAuthentification Model => _model;

        /// <summary>
        /// Null stays null, and Login raises a change only if trimming altered it.
        /// </summary>
        internal void TrimValues()
        {
            Login = Login?.Trim();
        }

        /// <summary>
        /// Re-raising Login makes bindings query the indexer again with the parent's current flags.
        /// </summary>
        internal void RaiseProperties()
        {
            RaisePropertyChanged("Login");
            
        }
    }
}
