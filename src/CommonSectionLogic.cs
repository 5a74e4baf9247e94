/*
 * Lazily creates one shared CommonSectionLogic on first Instance access and gives it a fresh
 * EnvSectionLogicBase before returning it.
 */
using UnityEngine;

public class CommonSectionLogic : EnvSectionLogic
{
	static CommonSectionLogic _instance = null;

	public static CommonSectionLogic Instance {
		get {
			if (_instance == null) {
				_instance = new CommonSectionLogic ();
				_instance.InitIt ();
			}

			return _instance;
		}
	}

	private void InitIt ()
	{
		SLogicBase = new EnvSectionLogicBase ();
	}
} //CommonSectionLogic
