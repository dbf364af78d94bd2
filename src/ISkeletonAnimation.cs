/// <summary>
/// Exposes three UpdateBonesDelegate events plus a LateUpdate method.
/// </summary>
public interface ISkeletonAnimation {
	event UpdateBonesDelegate UpdateLocal;
	event UpdateBonesDelegate UpdateWorld;
	event UpdateBonesDelegate UpdateComplete;
	void LateUpdate();
}
