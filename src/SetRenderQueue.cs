/*
 * On Awake, copies the inspector's render-queue values onto this renderer's materials by index,
 * stopping at the shorter array; by default only the first material gets 3000.
 */
using UnityEngine;

/// <summary>
/// Set materials render queue through inspector
/// </summary>
[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
	[SerializeField] protected int[] m_queues = new int[]{3000};

	protected void Awake()
	{
		Material[] materials = renderer.materials;

		for (int i = 0; i < materials.Length && i < m_queues.Length; i++)
		{
			materials[i].renderQueue = m_queues[i];
		}
	}
}
