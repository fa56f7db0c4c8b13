/*
 * Holds four string properties; even flags such as is_stop are kept as text, not booleans.
 */
namespace 万图找码
{
    internal class JsonGetAct
    {
        public string app_id { get; set; }
        public string is_stop { get; set; }
        public string is_update { get; set; }
        public string link_info { get; set; }

    }


}
