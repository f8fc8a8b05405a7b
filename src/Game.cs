/*
 * Serializable record of saved progress: rounds, upgrade levels and money as ints, each with a
 * plain setter.
 */
using UnityEngine;

[System.Serializable]
public class Game{

	public int rounds;
	public int health;
	public int atkPWR;
	public int atkSPD;
	public int defense;
	public int moneyMult;
	public int hits;
	public int money;

	public void setRounds(int x){
		rounds = x;
	}
	
	public void setHealth(int x){
		health = x;
	}

	public void setAtkPWR(int x){
		atkPWR = x;
	}

	public void setAtkSPD(int x){
		atkSPD = x;
	}

	public void setDefense(int x){
		defense = x;
	}

	public void setMoneyMult(int x){
		moneyMult = x;
	}

	public void setHits(int x){
		hits = x;
	}

	public void setMoney(int x){
		money = x;
	}

}
