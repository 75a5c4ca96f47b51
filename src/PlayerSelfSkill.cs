/// <summary>
/// A scene singleton whose Init passes the work to GameData.InitPlayerSelfSkill.
/// </summary>
public class PlayerSelfSkill : MonoSingletonBase<PlayerSelfSkill> {

	public override void Init(){
		GameData.Instance.InitPlayerSelfSkill();
	}
}
