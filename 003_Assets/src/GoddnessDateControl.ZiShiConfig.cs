public partial class GoddnessDateControl
{
    public partial class ZiShiConfig
    {
        public ZiShiConfig(string zishi, string anim1, string anim2, string anim3)
        {
            this.zishi = zishi;
            this.anim1 = anim1;
            this.anim2 = anim2;
            this.anim3 = anim3;
        }
    }
}
