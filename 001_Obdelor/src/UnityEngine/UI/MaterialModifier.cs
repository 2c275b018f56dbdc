using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// 修改同节点图形所用材质的组件基类; 启用/禁用时让图形重新取材质
	/// </summary>
	[ExecuteInEditMode]
	public abstract class MaterialModifier : UIBehaviour, IMaterialModifier
	{
		private Graphic _graphic;

		protected Graphic graphic
		{
			get
			{
				if (_graphic == null)
					_graphic = GetComponent<Graphic>();
				return _graphic;
			}
		}

		public Material GetModifiedMaterial(Material baseMaterial)
		{
			if (!IsActive())
				return baseMaterial;
			return OnGetModifiedMaterial(baseMaterial);
		}

		protected abstract Material OnGetModifiedMaterial(Material baseMaterial);

		protected override void OnEnable()
		{
			base.OnEnable();
			if (graphic != null)
				graphic.SetMaterialDirty();
		}

		protected override void OnDisable()
		{
			if (graphic != null)
				graphic.SetMaterialDirty();
			base.OnDisable();
		}
	}
}
