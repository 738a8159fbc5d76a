/*
 * Saves and restores player progress between sessions. CallSave copies currency, equipment,
 * records and mission state from the BoyStat singleton into the nested serializable Data object,
 * along with every aquarium fish, and writes it with BinaryFormatter to SaveFile.dat under
 * Application.persistentDataPath. Three on/off settings go to PlayerPrefs instead. CallLoad
 * reverses the copy and rebuilds the aquarium's fishList. Start loads once and Update saves every
 * frame, so BoyStat.instance and AquariumScript.instance must already be set when this component
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class DataSave : MonoBehaviour {
	/// <summary>
	/// Reused as the save buffer by CallSave and replaced by a freshly deserialized object in
	/// CallLoad; CallSave calls Clear on its six lists, so they must not be null when it runs.
	/// </summary>
	public Data data;

	void Start() {

		CallLoad();
	}

	void Update () {
		// Rewrites the whole save file every frame, so the file always holds BoyStat's state from
		// the latest frame.
		CallSave();
	}

	public void CallSave() { //저장하기 함수
		data.saveRevel = BoyStat.instance.level;
		data.saveGold = BoyStat.instance.gold;
		data.saveGem = BoyStat.instance.gem;

		data.saveTotalDom = BoyStat.instance.BossItem1;
		data.saveTotalShark = BoyStat.instance.BossItem2;

		data.saveBodyItem = BoyStat.instance.BodyItem;
		data.saveHeadItem = BoyStat.instance.HeadItem;
		data.saveRodItem = BoyStat.instance.RodItem;
		data.saveShoesItem = BoyStat.instance.ShoesItem;
		data.saveFishItem = BoyStat.instance.FishItem;
		data.saveAquaLevel = BoyStat.instance.AquaLevel;
		data.saveDogLevel = BoyStat.instance.DogLevel;

		data.savePoint = BoyStat.instance.recordPoint;        //포인트 최대지점 저장
        data.saveFishs = BoyStat.instance.recordFishs;
        data.saveSpecial = BoyStat.instance.recordSpecial;    //스페셜어종 최대 지점 저장
        data.saveCombo = BoyStat.instance.recordCombo;        //콤보 최대지점 저장
        data.saveDom = BoyStat.instance.recordDom;            //돔처치
        data.saveShark = BoyStat.instance.recordShark;      //상어처치
        data.saveWhale = BoyStat.instance.recordWhale;      //고래처치
        data.saveMaxKind = BoyStat.instance.recordMaxKind;    //맥스크기어종
        data.saveMaxLevel = BoyStat.instance.recordMaxLevel;  //맥스레벨어종
        data.saveDay = BoyStat.instance.recordDay;            //연속 접속일

		data.saveMission = BoyStat.instance.CurrentMission;
		data.saveMaxMission = BoyStat.instance.MaxMission;

		// The six lists are parallel: index i in each describes the same aquarium fish. They are
		// emptied together and refilled in one loop so their lengths stay equal, e.g. three fish
		// in fishList give three entries per list.
		data.saveSpecialName.Clear();
		data.saveSpecialKind.Clear();
		data.saveSpecialRevel.Clear();
		data.saveSpecialKg.Clear();
		data.saveSpecialSize.Clear();
		data.saveSpecialScale.Clear();

		if (AquariumScript.instance.fishList != null) {

			for (int i = 0; i < AquariumScript.instance.fishList.Count; i++) {
				data.saveSpecialName.Add (AquariumScript.instance.fishList [i].SpecialName);
				data.saveSpecialKind.Add (AquariumScript.instance.fishList [i].SpecialKind);
				data.saveSpecialRevel.Add (AquariumScript.instance.fishList [i].SpecialRevel);
				data.saveSpecialKg.Add (AquariumScript.instance.fishList [i].SpecialKg);
				data.saveSpecialSize.Add (AquariumScript.instance.fishList [i].SpecialSize);
				data.saveSpecialScale.Add (AquariumScript.instance.fishList [i].SpecialScale);
			}
		}

		BinaryFormatter bf = new BinaryFormatter ();
		// File.Create truncates any existing file, so each save replaces the previous snapshot
		// instead of appending to it.
		FileStream fs = File.Create (Application.persistentDataPath + "/SaveFile.dat");
		bf.Serialize (fs, data);
		fs.Close ();

        // These toggles live only in PlayerPrefs, not in Data, so deleting the save file does not
        // reset them.
        PlayerPrefs.SetInt("AquaGoldOnPrefs", BoyStat.instance.AquaGoldOn);
        PlayerPrefs.SetInt("SwingOnPrefs", BoyStat.instance.SwingOn);
        PlayerPrefs.SetInt("SoundOnPrefs", BoyStat.instance.SoundOn);
    }

	public void CallLoad() { //불러오기 함수
		BinaryFormatter bf = new BinaryFormatter ();
		// OpenOrCreate makes an empty file when none exists, so a first launch reaches the check
		// below with Length 0, skips the restore and keeps BoyStat's current values.
		FileStream fs = File.Open (Application.persistentDataPath + "/SaveFile.dat", FileMode.OpenOrCreate);

		if (fs != null && fs.Length > 0) {
			try {
				data = (Data)bf.Deserialize (fs);
			} catch {
				fs.Close ();
				throw;
			}
			BoyStat.instance.level = data.saveRevel;
			BoyStat.instance.gold = data.saveGold;
			BoyStat.instance.gem = data.saveGem;

			BoyStat.instance.BossItem1 = data.saveTotalDom;
			BoyStat.instance.BossItem2 = data.saveTotalShark;

			BoyStat.instance.BodyItem = data.saveBodyItem;
			BoyStat.instance.HeadItem = data.saveHeadItem;
			BoyStat.instance.RodItem = data.saveRodItem;
			BoyStat.instance.ShoesItem = data.saveShoesItem;
			BoyStat.instance.FishItem = data.saveFishItem;
			BoyStat.instance.AquaLevel = data.saveAquaLevel;
			BoyStat.instance.DogLevel = data.saveDogLevel;

			BoyStat.instance.recordPoint = data.savePoint;
			BoyStat.instance.recordFishs = data.saveFishs;
			BoyStat.instance.recordSpecial = data.saveSpecial;
			BoyStat.instance.recordCombo = data.saveCombo;
            BoyStat.instance.recordDom = data.saveDom;
            BoyStat.instance.recordShark = data.saveShark;
            BoyStat.instance.recordWhale = data.saveWhale;
            BoyStat.instance.recordMaxKind = data.saveMaxKind;
            BoyStat.instance.recordMaxLevel = data.saveMaxLevel;
            BoyStat.instance.recordDay = data.saveDay;

			BoyStat.instance.CurrentMission = data.saveMission;
			BoyStat.instance.MaxMission = data.saveMaxMission;

			// The aquarium is emptied only when a non-empty save was read. The name list's count
			// drives the rebuild, so the other five lists must be at least as long or indexing
			// throws.
			AquariumScript.instance.fishList.Clear ();

			if (data.saveSpecialName != null) {

				for (int i = 0; i < data.saveSpecialName.Count; i++) {

					string fishname = data.saveSpecialName [i];
					int fishkind = data.saveSpecialKind [i];
					int fishrevel = data.saveSpecialRevel [i];
					float fishkg = data.saveSpecialKg [i];
					float fishsize = data.saveSpecialSize [i];
					float fishscale = data.saveSpecialScale [i];

					AquariumScript.instance.fishList.Add (new SpecialFishs (fishname, fishkind, fishrevel, fishkg, fishsize, fishscale));
				}
			}
		}

		if (fs != null) {
			fs.Close ();
		}

        // GetInt returns 0 for a key that was never set, so on a first launch all three settings
        // load as 0.
        BoyStat.instance.AquaGoldOn = PlayerPrefs.GetInt("AquaGoldOnPrefs");
        BoyStat.instance.SwingOn = PlayerPrefs.GetInt("SwingOnPrefs");
        BoyStat.instance.SoundOn = PlayerPrefs.GetInt("SoundOnPrefs");

    }

	/// <summary>
	/// Removes only the save file, and the PlayerPrefs toggles remain. Because Update calls
	/// CallSave every frame, the file is written again from the in-memory BoyStat values on the
	/// next frame.
	/// </summary>
	public void FileDelete() {
		File.Delete (Application.persistentDataPath + "/SaveFile.dat");
	}

	/// <summary>
	/// BinaryFormatter requires this attribute; renaming or removing fields can make existing save
	/// files fail to deserialize, and CallLoad rethrows that error.
	/// </summary>
	[System.Serializable]
	public class Data {
		public int saveRevel;							//지역 수
		public int saveGold;							//보유한 골드 재화
		public int saveGem;								//보유한 젬 재화
		public int saveTotalDom;						//잡은 돔
		public int saveTotalShark;						//잡은 상어
		public int saveTotalWhale;						//잡은 고래
		public int saveBodyItem;						//몸체장비
		public int saveHeadItem;						//모자장비
		public int saveRodItem;							//낚시대장비
		public int saveShoesItem;						//신발장비
		public int saveFishItem;						//낚시배장비
        public int saveAquaLevel;						//수족관 잠금해제레벨
        public int saveDogLevel;                        //강아지 잠금해제레벨

		public int savePoint;							// 포인트 최대지점
		public int saveFishs;							// 맞춘어종 최대지점
		public int saveSpecial;							// 스페셜어종 최대지점
		public int saveCombo;							// 콤보넘버 최대지점
        public int saveDom;                             // 돔처치
        public int saveShark;                           // 상어처치
        public int saveWhale;                           // 고래처치
        public int saveMaxKind;                         // 맥스크기어종
        public int saveMaxLevel;                        // 맥스레벨어종
        public int saveDay;                             // 연속 접속일

		public int saveMission;                         // 미션 레벨
		public int saveMaxMission;						// 미션 마지막 오픈된 미션의 레벨

		public List<string> saveSpecialName;			//수족관안에 잡아넣은 스페셜어종의 이름
		public List<int> saveSpecialKind;				//수족관안에 잡아넣은 스페셜어종의 종류
		public List<int> saveSpecialRevel;				//수족관안에 잡아넣은 스페셜어종의 등급
		public List<float> saveSpecialKg;				//수족관안에 잡아넣은 스페셜어종의 무게기준량
		public List<float> saveSpecialSize;				//수족관안에 잡아넣은 스페셜어종의 크기
		public List<float> saveSpecialScale;			//수족관안에 잡아넣은 스페셜어종의 스케일
	}
}
