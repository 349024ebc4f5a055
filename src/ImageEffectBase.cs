using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("")]
public class ImageEffectBase : MonoBehaviour
{
	
	public Shader shader;
	private Material m_Material;

	protected virtual void Start()
	{
		// Disable if we don't support image effects
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}
		
		// Disable the image effect if the shader can't
		// run on the users graphics card
		if (!shader || !shader.isSupported)
			enabled = false;
	}

	/// <summary>
	/// Built lazily from the shader and hidden, so it is not saved with the scene.
	/// </summary>
	protected Material material {
		get {
			if (m_Material == null) {
				m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;	
		}
	}
	
	/// <summary>
	/// The getter builds a new material if the effect is enabled again.
	/// </summary>
	protected virtual void OnDisable() {
		if(m_Material)
			DestroyImmediate(m_Material);
	}
}
