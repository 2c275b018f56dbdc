// 把已加载/总量格式化为进度文字
public delegate string ProgressFormater(float cur, float max);
