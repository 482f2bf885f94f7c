// Stand-in for Unity's ImageEffectBase (not its code): the base of an image effect, giving it a material made from its shader.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour {
	public Shader shader;
	Material m_Material;

	public Material material {
		get {
			if (m_Material == null) m_Material = new Material(shader);
			return m_Material;
		}
	}
}
