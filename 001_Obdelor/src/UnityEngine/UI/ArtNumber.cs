namespace UnityEngine.UI
{
	/// <summary>
	/// 艺术字数字: 把 Value 显示在同一节点的 ArtText 上
	/// </summary>
	[RequireComponent(typeof(ArtText))]
	[AddComponentMenu("UI/Art Number")]
	public class ArtNumber : EventSystems.UIBehaviour
	{
		[SerializeField]
		private long m_Value;

		public long Value
		{
			get { return m_Value; }
			set
			{
				m_Value = value;
				UpdateText();
			}
		}

		void UpdateText()
		{
			var art = GetComponent<ArtText>();
			if (art == null)
				art = gameObject.AddComponent<ArtText>();
			art.text = m_Value.ToString();
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			UpdateText();
		}
	}
}
