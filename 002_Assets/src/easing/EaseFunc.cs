namespace easing
{
    // t: 当前时间, b: 起始值, c: 变化量, d: 总时长
    public delegate float EaseFunc(float t, float b, float c, float d);
}
