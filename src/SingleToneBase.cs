using UnityEngine;

//싱글턴 베이스
public class SingleToneBase<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;
	public static T Instance
	{
		get
		{
			//씬에 해당 컴포넌트가 생성되지 않은 상태에 조건문 진입
			if(instance == null)
			{
				//인스턴스 툴을 통해 해당 타입이 존재하면 반환 받음
				//여러개가 존재한다면 먼저 감지되는 인자가 반한됨
				instance = (T)FindObjectOfType(typeof(T));
			}
			
			//만약 반환되지 않으면 새로운 게임 오브젝트를 생성
			if(instance == null)
			{
				GameObject obj = new GameObject();
				obj.name = typeof(T).ToString();
				instance = obj.AddComponent<T>();
				DontDestroyOnLoad(obj);
			}
			
			return instance;
		}
	}
}
