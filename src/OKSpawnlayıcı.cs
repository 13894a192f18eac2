/*
 * Spawns a copy of the ok Rigidbody at spawnPoint and pushes it, while NoArrowSpawn cancels
 * pending OkSpawnla invokes.
 */
using UnityEngine;

public class OKSpawnlayıcı : MonoBehaviour
{
    public Rigidbody ok;
    public Transform spawnPoint;
    public int guc;
    private void OkSpawnla()
    {
        Rigidbody okk = Instantiate(ok, spawnPoint.position, spawnPoint.rotation);
        // Pushes along the spawn point's local left; guc 500 gives a force of 500 in that
        // direction.
        okk.AddForce(spawnPoint.right * -1 * guc);
    }
    private void NoArrowSpawn()
    {
        CancelInvoke("OkSpawnla");
    }
}
