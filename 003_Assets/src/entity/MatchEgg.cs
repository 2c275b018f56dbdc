namespace entity
{
    public class MatchEgg
    {
        ///id 
        public int id;

        ///pettype1 宝宝类型
        public int pettype1;

        ///pettype2 宝宝类型
        public int pettype2;

        ///rewards 奖励
        public System.Collections.ArrayList rewards;
    }
}
