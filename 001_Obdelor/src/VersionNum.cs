using System;

/// <summary>
/// 版本号 "major.minor.build", 安装包版本和平台配置中要求的版本比较主次版本
/// </summary>
public class VersionNum
{
	public int major;
	public int minor;
	public int build;

	public VersionNum(string str)
	{
		if (string.IsNullOrEmpty(str))
			return;
		string[] parts = str.Trim().Split('.');
		if (parts.Length > 0) int.TryParse(parts[0], out major);
		if (parts.Length > 1) int.TryParse(parts[1], out minor);
		if (parts.Length > 2) int.TryParse(parts[2], out build);
	}

	public bool IsMajorMinorEqual(VersionNum o)
	{
		return major == o.major && minor == o.minor;
	}

	public bool IsMajorMinorLess(VersionNum o)
	{
		return major < o.major || (major == o.major && minor < o.minor);
	}

	public override string ToString()
	{
		return string.Format("{0}.{1:00}.{2}", major, minor, build);
	}
}
