/*
 * Plain data holders for terrain detail and tree rendering values and for ambient particle size
 * and emission ranges, with no behaviour.
 */
using UnityEngine;

public class SceneSettings {
	public bool sceneInitialized = false;
	public float detailObjectDistance;
	public float detailObjectDensity;
	public float treeDistance;
	public float nearTerrainPixelError;
	public float terrainTreesBillboardStart;
	public int maxMeshTrees;
	public int heightmapMaximumLOD;
}

internal class AmbientParticleSettings
{
	public float minSize;
	public float maxSize;
	public float minEmission;
	public float maxEmission;
}
