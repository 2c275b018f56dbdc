using System;

/// <summary>
/// 断言: 失败时记录错误并抛出异常, 中止当前流程 (Task 会记录并停止)
/// </summary>
public static class Assert
{
	public static void AssertTrue(bool cond, string msg = null)
	{
		if (!cond)
			Fail(msg);
	}

	public static void AssertObj(UnityEngine.Object obj, string msg)
	{
		if (obj == null)
			Fail(msg);
	}

	public static void AssertObj(object obj, string msg)
	{
		if (obj == null)
			Fail(msg);
	}

	static void Fail(string msg)
	{
		string text = "Assert failed: " + (msg ?? string.Empty);
		Log.LogError(text);
		throw new Exception(text);
	}
}
