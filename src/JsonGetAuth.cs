/*
 * Holds two time values as strings and two integer counts, use_num and remain_num, plus order_man.
 */
namespace 万图找码
{
    public class JsonGetAuth
    {
        public string creat_time { get; set; }
        public string end_time { get; set; }
        public int use_num { get; set; }
        public int remain_num { get; set; }
        public string order_man { get; set; }
    }
}
