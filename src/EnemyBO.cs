/*
 * Data holder for an enemy's kind, position and rotation. It defaults to NONE, the origin and
 * identity rotation.
 */
using UnityEngine;

    public class EnemyBO
    {
        public enum Enemies
        { NONE}
        public Enemies enemyName;
        public Vector3 enemyPosition;
        public Quaternion enemyRotation;
        public EnemyBO()
        {
            enemyPosition = Vector3.zero;
			enemyRotation = Quaternion.identity;
        }
    }
