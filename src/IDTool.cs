/// <summary>
/// A model id is its type × 100 + its level, e.g. 305 is a type 3 model at level 5.
/// </summary>
public static class IDTool {

	public static int GetModelType(int modelId){
		return modelId / 100;
	}

	public static int GetModelLevel(int modelId){
		return modelId % 100;
	}
}
