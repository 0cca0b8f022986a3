/*
 * Holds a mark's owner name, player ID, head, image name, grid cell, level and three selection
 * flags, all changed through setters.
 */
using UnityEngine;
using FF.Common;

namespace Assets.Src.SG.M.MFriend.Domain
{
	class MarkInfo
	{
		[SerializeField]
		private string name;

		[SerializeField]
		private long playerID;

		[SerializeField]
		private int playerHead;

		[SerializeField]
		private string imgName;

		[SerializeField]
		private int posCol;

		[SerializeField]
		private int posRow;

		[SerializeField]
		private int level;

		[SerializeField]
		private bool selectMine;

		[SerializeField]
		private bool selectFriend;

		[SerializeField]
		private bool selectEnemy;

		public string ImgName {
			get{ return imgName;}
		}

		public string Name {
			get{ return name;}
		}

		public long PlayerID {
			get{ return playerID;}
		}

		public int PlayerHead {
			get{ return playerHead;}
		}

		/// <summary>
		/// Builds a new Pos from the stored column and row on each read, so changes made through
		/// UpdatePos show up in later reads.
		/// </summary>
		public Pos Position {
			get { return Pos.Create(posCol, posRow); }
		}

		public int Level {
			get{ return level;}
		}

		public bool IsSelectMine {
			get{ return selectMine;}
		}

		public bool IsSelectFriend {
			get{ return selectFriend;}
		}

		public bool IsSelectEnemy {
			get{ return selectEnemy;}
		}

		/// <summary>
		/// Any ID of zero or below counts as a non-player mark.
		/// </summary>
		public bool IsPlayer {
			get{ return PlayerID > 0;}
		}

		public void SelectMine(bool select)
		{
			selectMine = select;
		}

		public void SelectFriend(bool select)
		{
			selectFriend = select;
		}

		public void SelectEnemy(bool select)
		{
			selectEnemy = select;
		}

		public void SetImgName(string imgName)
		{
			this.imgName = imgName;
		}

		public void SetName(string name)
		{
			this.name = name;
		}

		public void SetPlayerHead(int head)
		{
			playerHead = head;
		}

		public void SetPlayerID(long id)
		{
			playerID = id;
		}

		public void SetLevel(int level)
		{
			this.level = level;
		}

		public void UpdatePos(Pos pos)
		{
			posCol = pos.Col;
			posRow = pos.Row;
		}
	}
}
