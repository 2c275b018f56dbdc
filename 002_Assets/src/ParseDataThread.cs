using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// 数据解析线程: 按加入的顺序在后台解析下载的数据 (语言表, 配置表 ...), 不阻塞主线程.
/// 最后加入一个状态项, 它的处理函数标记这批数据已解析完 (LoadDataState.SetLoaded).
/// </summary>
public class ParseDataThread
{
    class Job
    {
        public string name;
        public byte[] data;
        public ParseDataHandler handler;
    }

    readonly Queue<Job> _jobs = new Queue<Job>();
    readonly Thread _thread;
    int _done_count;

    public ParseDataThread()
    {
        _thread = new Thread(Loop) { IsBackground = true, Name = "ParseDataThread" };
        _thread.Start();
    }

    public int DoneCount { get { return _done_count; } }

    public int PendingCount
    {
        get { lock (_jobs) return _jobs.Count; }
    }

    public void Add(string name, byte[] data, ParseDataHandler handler)
    {
        lock (_jobs)
        {
            _jobs.Enqueue(new Job { name = name, data = data, handler = handler });
            Monitor.Pulse(_jobs);
        }
    }

    void Loop()
    {
        while (true)
        {
            Job job;
            lock (_jobs)
            {
                while (_jobs.Count == 0)
                    Monitor.Wait(_jobs);
                job = _jobs.Dequeue();
            }
            try
            {
                job.handler(job.name, job.data);
            }
            catch (Exception e)
            {
                Log.LogError("ParseDataThread, name:{0}, error:{1}", job.name, e);
            }
            Interlocked.Increment(ref _done_count);
        }
    }
}
