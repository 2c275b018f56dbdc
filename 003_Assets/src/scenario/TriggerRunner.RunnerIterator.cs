using System.Collections;

namespace scenario
{
    internal partial class TriggerRunner
    {
        // 命令协程的外壳: 第一次 MoveNext 时才创建协程体, 之后逐步转发
        abstract class RunnerIterator : IEnumerator
        {
            public TriggerRunner _trunner;
            IEnumerator _body;

            protected abstract IEnumerator Body();

            public object Current
            {
                get { return _body != null ? _body.Current : null; }
            }

            public bool MoveNext()
            {
                if (_body == null)
                    _body = Body();
                return _body.MoveNext();
            }

            public void Reset()
            {
                _body = null;
            }
        }
    }
}
