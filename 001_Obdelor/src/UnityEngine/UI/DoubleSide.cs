namespace UnityEngine.UI
{
	/// <summary>
	/// Rendering both sides of Graphic components.
	/// </summary>
	[ExecuteInEditMode]
	public class DoubleSide : MaterialModifier
	{
		/// <summary>
		/// Gets the modified material.
		/// </summary>
		/// <param name="baseMaterial">Base material.</param>
		/// <returns>Modified material.</returns>
		protected override Material OnGetModifiedMaterial(Material baseMaterial)
		{
			return GraphicAssets.doubleGraphicMaterial;
		}
	}
}
