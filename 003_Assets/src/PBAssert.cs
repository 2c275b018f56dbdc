using System;
using PBBase;

public static class PBAssert
{
	public static void AssertTrue(bool exp, string msg)
	{
	    if(!exp)
	      throw new Exception("AssertTrue fail:" + msg);
	}

	public static void AssertTrue(bool exp)
	{
	    if(!exp)
	      throw new Exception("AssertTrue fail");
	}
}
