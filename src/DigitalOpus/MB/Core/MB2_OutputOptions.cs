namespace DigitalOpus.MB.Core{
	
	// Define how the combined meshes are saved. You can save them to the project or add them directly to the scene
	public enum MB2_OutputOptions
	{
		/// <summary>
		/// Unity stores the chosen option by value, so new options belong at the end.
		/// </summary>
		bakeIntoSceneObject, // bake the combined mesh into the scene object. Select this to save it into the scene.
		bakeMeshAssetsInPlace, //save the mesh in the mesh baker folder. Use this if you want to preserve your prefabs
		bakeIntoPrefab, // save the combined into the prefab you combined into.
	}
}
