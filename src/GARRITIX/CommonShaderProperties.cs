using UnityEngine;



namespace GARRITIX{
	
	///<summary> Material properties commonly used that DecalMaterials will share</summary>
	[System.Serializable]
	public enum CommonShaderProperties {
		/// <summary>
		/// Names are spelled like Unity shader property names, underscore included.
		/// </summary>
		_MainTex,	//	Albedo
		_BumpMap,	//Bump Map (Normals)
		_Cube,		//Reflection
		_DecalTex,
		_Detail,
		_ParallaxMap,
		Other
	}
}
