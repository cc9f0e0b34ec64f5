using UnityEngine;

public class NPCHealth
{

	private int  totalHealth;
	private int  currentHealth;
	private bool isDead;

	// parameterized constructor
	public NPCHealth(int totalHealth) {
		this.totalHealth = totalHealth;
		this.currentHealth = totalHealth;
		this.isDead = false;
	}

	// get total health
	public int getTotalHealth() {
		return this.totalHealth;
	}
	
	// get health
	public int getCurrentHealth() {
		return this.currentHealth;
	}
	
	// sets NPC's health
	public void setCurrentHealth(int health) {
		// Does not update the death flag; only reduceHealth does.
		this.currentHealth = health;
	}


	// reduces NPC's health
	public void reduceHealth (int healthDecrement) {
		// No lower bound: health can go negative, and any amount that brings it to zero or below
		// marks the NPC dead.
		this.currentHealth -= healthDecrement;
		this.isDead = checkDeathStatus();
	}

	// returns whether NPC is dead
	public bool getDeathStatus() {
		return this.isDead;
	}
	
	// returns true when health <= 0
	private bool checkDeathStatus() {
		if (this.currentHealth <= 0) {
			return true;
		}

		return false;
	}
}
