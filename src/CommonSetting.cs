/*
 * Keeps four user-scoped strings, two ID and password pairs, through ApplicationSettingsBase; each
 * property casts and stores through the base indexer, values start as empty strings, and changes
 * reach the user's config only once Save is called, as F_SetConfig does.
 */
namespace CommonSettings
{
    using System.Configuration;

    /// <summary>
    /// RMSのログイン情報（ユーザー設定として保存）
    /// </summary>
    public class CommonSetting : ApplicationSettingsBase
    {
        /// <summary>R-LoginのID</summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string R_login_id
        {
            // The key must equal the property name, or the indexer throws
            // SettingsPropertyNotFoundException.
            get { return (string)this["R_login_id"]; }
            set { this["R_login_id"] = value; }
        }

        /// <summary>R-Loginのパスワード</summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string R_login_pass
        {
            get { return (string)this["R_login_pass"]; }
            set { this["R_login_pass"] = value; }
        }

        /// <summary>楽天会員のユーザーID</summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string R_user_id
        {
            get { return (string)this["R_user_id"]; }
            set { this["R_user_id"] = value; }
        }

        /// <summary>楽天会員のパスワード</summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string R_user_pass
        {
            get { return (string)this["R_user_pass"]; }
            set { this["R_user_pass"] = value; }
        }
    }
}
