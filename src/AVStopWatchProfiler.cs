/*
 * Times a named span: timing starts on construction, and Stop logs the elapsed milliseconds to the
 * Unity console.
 */
using System.Diagnostics;
using UnityEngine;

public class AVStopWatchProfiler
{
    private System.Diagnostics.Stopwatch m_StopWatch = new System.Diagnostics.Stopwatch();

	private string m_Name;

	public AVStopWatchProfiler(string name)
	{
		this.m_Name = name;
		this.m_StopWatch.Start();
	}

	public void Stop()
	{
		this.m_StopWatch.Stop();
	    UnityEngine.Debug.Log("Profiler Stopping [" + this.m_Name + "]: " + (float)this.m_StopWatch.Elapsed.TotalMilliseconds + " ms");
	}
}
