/*
 * Holds connection settings for a content service: account email, subscription, credentials, a
 * base URL, the addresses of authentication, roles, profile and blob services, and auto-create and
 * initialization flags. ToString joins the main fields into one semicolon-separated key=value
 * string.
 */
using System;

namespace QuadeTia.CDN.Core
{
    public class ContentSetting
    {
        private static String _baseUri = "http://cdn.contentsite.example";

        private String email;
        private bool autoCreate = false;
        private string subscription;
        private bool _isInitialized;

        private string _userName;
        private string _password;

        public bool AutoCreate {
            get => autoCreate;
            set => autoCreate = value;
        }

        public string Email
        {
            get => email;
            set => email = value;
        }

        public ContentSetting()
        {
            if (_baseUri == null)
            {
            }
        }


        public string Subscription
        {
            get => subscription;
            set => subscription = value;
        }

        public bool IsInitialized
        {
            get => _isInitialized;
            set => _isInitialized = value;
        }

        public string UserName
        {
            get => _userName;
            set => _userName = value;
        }
        public string Password
        {
            get => _password;
            set => _password = value;
        }
        public string BaseUrl { get; set; }
        public string AuthenticationService { get; set; }
        public string RolesService { get; set; }
        public string ProfileService { get; set; }
        public string BlobService { get; set; }


        /// <summary>
        /// The result has the form "email=…; subscription=…; username=…; password=…; contenturi=…",
        /// with BaseUrl as contenturi and the password included as stored. String.Format renders a
        /// null field as empty, so with only Email set to "x" the text begins "email=x;
        /// subscription=; ".
        /// </summary>
        public override string ToString()
        {
            var conString = String.Format("email={0}; subscription={1}; username={2}; password={3}; contenturi={4}",
                Email, Subscription, UserName, Password, BaseUrl);
            return conString;
        }

    }
}
