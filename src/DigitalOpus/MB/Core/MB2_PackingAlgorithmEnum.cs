/*
 * Three texture-packing choices: Unity's PackTextures and two Mesh Baker packers.
 */
namespace DigitalOpus.MB.Core
{
	public enum MB2_PackingAlgorithmEnum{
		UnitysPackTextures,
		MeshBakerTexturePacker,
		MeshBakerTexturePacker_Fast
	}
}
