/*
 * Opens the current user's registry key Software\appName for writing, creating it if it is absent.
 */
using Microsoft.Win32;

namespace 万图找码
{
    class Reg
    {
        /// <summary>
        /// 软件的设置项 HKEY_CURRENT_USER\Software\软件名，不存在则创建
        /// </summary>
        public RegistryKey RegKey(string appName)
        {
            return Registry.CurrentUser.CreateSubKey("Software\\" + appName);
        }
    }
}
