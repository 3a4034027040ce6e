/*
 * Abstract base for animal behaviours, holding the shared state enum, a level that starts at 1 and
 * an overridable start-up hook that does nothing by default.
 */
using UnityEngine;

public abstract class Animals : MonoBehaviour {
	
	public enum eCHARACTERSTATE
	{
		Idle,//0
		Walking_Front,//1
		Walking_Back,//2
		Running,//3
		Jumping,//4
		DrinkingWater,//5
		Eating,//6
		Death,//7
		Attack,//8
		Howling,//9
		Pissing,//10
		Smelling,//11
		Digging,//12
		JumpAttack,//13
		Sleeping,//14
		GotoSleep,//15
		WakeUP,//16
		GoToRest,//17
		Rest,//18
		StandUp,//19
		GetHit,
	}
	
	public int mi_CharacterLevel = 1;
	public virtual void SetAnimalPropertiesOnStart ()
	{

	}
}
