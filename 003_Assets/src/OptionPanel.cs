using mygui2;
using entity;

// 任务选项框: 已接的任务再点时打开, 显示任务的标题与介绍
class OptionPanel : MyPanel2
{
	static OptionPanel _instance;

	public static OptionPanel Instance {
		get {
			if (_instance == null)
				_instance = new OptionPanel();
			return _instance;
		}
	}

	int _box_type;
	int _task_id;

	public void OpenBox(int box_type, int task_id)
	{
		_box_type = box_type;
		_task_id = task_id;
		Show();
	}

	protected override void OnShow()
	{
		TaskBase tb = DB.TaskBaseMap[_task_id];
		if (tb == null)
			return;
		SetText("title", tb.title);
		SetText("intro", tb.intro);
	}
}
