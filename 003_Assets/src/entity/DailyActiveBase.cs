/*
 * Plain data record of one daily activity entry: ids, plus title, intro and pic strings.
 */
namespace entity
{
    public class DailyActiveBase
    {
        public int id;
        public int function_id;
        public string game_title;
        public string intro;
        public string pic;
    }
}
