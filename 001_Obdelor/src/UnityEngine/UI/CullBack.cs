namespace UnityEngine.UI
{
	/// <summary>
	/// Culls the back side of Graphic components.
	/// </summary>
	[ExecuteInEditMode]
	public class CullBack : MaterialModifier
	{
		/// <summary>
		/// Gets the modified material.
		/// </summary>
		/// <param name="baseMaterial">Base material.</param>
		/// <returns>Modified material.</returns>
		protected override Material OnGetModifiedMaterial(Material baseMaterial)
		{
			return baseMaterial;
		}
	}
}
