// TimeRate 每次更新时回调, rate: 0~1
public delegate void SetRateFunc(float rate);
