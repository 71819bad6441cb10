/*
 * Turns a placeholder object into an invisible spawn point. When enabled, it removes the
 * MeshRenderer from itself and its direct children. About 0.1 s later it takes one inactive object
 * from the ObjectsPool singleton, moves it to this object's position and rotation, and activates
 * it. The item setting picks which pool name is searched: Bus and Jeepney choose between two
 * variants at random, and PowerUp picks one of four power-up kinds, then spawns it only if a roll
 * beats a threshold set by that kind's level in DataHolder. ObjectsPool.Awake must already have
 * run, because every lookup goes through ObjectsPool.get and the names it assigned to the pooled
 * copies.
 */
using UnityEngine;

public class ItemGrabber : MonoBehaviour
{
    /// <summary>
    /// Selects the branch in GetItem. ITEMS.Name alone has no branch, so a spawn point left at Name
    /// spawns nothing.
    /// </summary>
    public ITEMS item;
    /// <summary>
    /// Only the Bus, Jeepney, DeliveryTruck, Car and Taxi branches read this. Every other item
    /// copies the spawn point's rotation unchanged, so setting Backward or StayPut on, say, a Coin
    /// has no effect.
    /// </summary>
    public DIRECTION direction;
    /// <summary>
    /// These four hold the last random roll of the PowerUp branch, each in the range 0 to 1. Each
    /// is written and read within a single GetItem call, so no value carries over from one spawn to
    /// the next.
    /// </summary>
    private float MagnetRNG;
    private float GemRNG;
    private float SpeedUpRNG;
    private float SackRNG;
    /// <summary>
    /// Holds 0 or 1 from the last Bus or Jeepney pick, which decides between the two name variants.
    /// </summary>
    private int VehicleRNG;
    /// <summary>
    /// Pool names searched by the Bus and Jeepney branches. Each is set immediately before the
    /// search that uses it.
    /// </summary>
    private string BusRNG;
    private string JeepneyRNG;
    /// <summary>
    /// Forward keeps the spawn point's facing, Backward turns the object 180 degrees about its up
    /// axis, and StayPut keeps the facing while setting the vehicle's movementSpeed to 0.
    /// </summary>
    public enum DIRECTION {StayPut, Forward, Backward}
    /// <summary>
    /// Unity saves enum fields in scenes and prefabs by their numeric value. Inserting or
    /// reordering members therefore changes the item of every spawn point already placed, so new
    /// members belong at the end. Some members search a different pool name than their own, for
    /// example CoinRamp looks for "coinsramp".
    /// </summary>
    public enum ITEMS {Name, Bus, Jeepney, Truck, ContainerTruck, DumpTruck, Coin, CoinRamp, PowerUp, GemPwr, MagnetPwr, SackPwr,
    SpeedPwr, MayniladCons, RoadCons, Vendor, VendorWithCustomer, Tricycle, DeliveryTruck, Concrete, Car, Taxi, TrafficCone, ConcreteApec, 
    ConcreteMasa, Crate}

    private void OnEnable()
    {
        // Removes the marker's own renderer so the spawn point is not drawn during play. Destroy
        // takes effect at the end of the frame, and on a later re-enable the check finds no
        // renderer and skips the call.
        if(GetComponent<MeshRenderer>() != null)
        {
            Destroy(GetComponent<MeshRenderer>());
        }
        // Iterating a Transform visits only its direct children, so renderers on grandchildren are
        // kept and stay visible.
        foreach(Transform child in transform)
        {
            if(child.gameObject.GetComponent<MeshRenderer>()!=null)
                Destroy(child.GetComponent<MeshRenderer>());
        }
        // Invoke finds GetItem by its string name, so renaming the method without updating this
        // string stops the spawn from happening. Each enable schedules one more call, which means
        // disabling and re-enabling the spawn point takes another object from the pool.
        Invoke("GetItem", 0.1f);
    }

    /// <summary>
    /// Exactly one branch runs, chosen by item. Each pool branch scans the pool's children in
    /// hierarchy order and activates the first inactive one whose lowercased name equals the
    /// target, then stops. If every copy with that name is already active, or no copy has that
    /// name, the loop ends and nothing spawns, with no error. If ObjectsPool.get was never set, the
    /// first pool access throws a NullReferenceException.
    /// </summary>
    private void GetItem()
    {
        if(item == ITEMS.Bus)
        {
            // With int arguments, Random.Range excludes the upper bound, so this returns 0 or 1.
            // The two cases below therefore cover every result and BusRNG is always assigned; for
            // example, a roll of 1 searches for "bus2".
            VehicleRNG =  Random.Range(0,2);
                if(VehicleRNG == 0)
                {
                    BusRNG = "bus";
                }
                else if(VehicleRNG == 1)
                {
                    BusRNG = "bus2";
                }
                // The comparison lowercases only the pool object's name, so NameOfObject may be
                // "Bus" or "BUS2" but must otherwise match exactly. A trailing space or any suffix
                // never matches.
                foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals(BusRNG))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                // Placement happens while the object is still inactive, so it
                                // appears at the marker on its first active frame and not where it
                                // was last left.
                                child.transform.position = transform.position;
                                if(direction == DIRECTION.Forward)
                                {
                                    child.transform.rotation = transform.rotation;
                                    // Rotating by zero changes nothing, so Forward makes the
                                    // vehicle face exactly the way the spawn point does.
                                    child.transform.Rotate(new Vector3(0f,0f,0f));
                                }
                                else if(direction == DIRECTION.Backward)
                                {
                                    child.transform.rotation = transform.rotation;
                                    // Rotate works in the object's local space by default, so this
                                    // adds 180 degrees about the vehicle's own up axis on top of
                                    // the copied rotation. The vehicle then faces opposite to the
                                    // spawn point.
                                    child.transform.Rotate(new Vector3(0f,180f,0f));
                                }
                                else if(direction == DIRECTION.StayPut)
                                {
                                    // Requires a VehicleMover on the pooled root, otherwise
                                    // GetComponent returns null and this line throws. VehicleMover
                                    // gets its own speed back when the copy is switched off.
                                    child.transform.GetComponent<VehicleMover>().movementSpeed = 0;
                                    child.transform.rotation = transform.rotation;
                                }
                                // Activation comes after placement and any speed change. Anything
                                // that runs when the object becomes active therefore sees the
                                // final transform and speed.
                                child.gameObject.SetActive(true);
                                // Stopping here limits each GetItem call to at most one activated
                                // object, even when several inactive copies share the name.
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.Jeepney)
        {
            // Works like the Bus pick, choosing between "jeepney" and "jeepney2" with equal odds.
            VehicleRNG =  Random.Range(0,2);
                if(VehicleRNG == 0)
                {
                    JeepneyRNG = "jeepney";
                }
                else if(VehicleRNG == 1)
                {
                    JeepneyRNG = "jeepney2";
                }
                foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals(JeepneyRNG))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                if(direction == DIRECTION.Forward)
                                {
                                    child.transform.rotation = transform.rotation;
                                    child.transform.Rotate(new Vector3(0f,0f,0f));
                                }
                                else if(direction == DIRECTION.Backward)
                                {
                                    child.transform.rotation = transform.rotation;
                                    child.transform.Rotate(new Vector3(0f,180f,0f));
                                }
                                else if(direction == DIRECTION.StayPut)
                                {
                                    // As in the Bus branch, StayPut needs a VehicleMover on the
                                    // pooled root or this line throws.
                                    child.transform.GetComponent<VehicleMover>().movementSpeed = 0;
                                    child.transform.rotation = transform.rotation;
                                }
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.DeliveryTruck)
        {
            // DeliveryTruck, Car and Taxi use the same placement and direction handling as Bus,
            // but search a single fixed pool name.
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("deliverytruck"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                if(direction == DIRECTION.Forward)
                                {
                                    child.transform.rotation = transform.rotation;
                                    child.transform.Rotate(new Vector3(0f,0f,0f));
                                }
                                else if(direction == DIRECTION.Backward)
                                {
                                    child.transform.rotation = transform.rotation;
                                    child.transform.Rotate(new Vector3(0f,180f,0f));
                                }
                                else if(direction == DIRECTION.StayPut)
                                {
                                    // Throws a NullReferenceException if the pooled delivery truck
                                    // has no VehicleMover on its root.
                                    child.transform.GetComponent<VehicleMover>().movementSpeed = 0;
                                    child.transform.rotation = transform.rotation;
                                }
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.Car)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("car"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                if(direction == DIRECTION.Forward)
                                {
                                    child.transform.rotation = transform.rotation;
                                    child.transform.Rotate(new Vector3(0f,0f,0f));
                                }
                                else if(direction == DIRECTION.Backward)
                                {
                                    child.transform.rotation = transform.rotation;
                                    child.transform.Rotate(new Vector3(0f,180f,0f));
                                }
                                else if(direction == DIRECTION.StayPut)
                                {
                                    child.transform.GetComponent<VehicleMover>().movementSpeed = 0;
                                    child.transform.rotation = transform.rotation;
                                }
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.Taxi)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("taxi"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                if(direction == DIRECTION.Forward)
                                {
                                    child.transform.rotation = transform.rotation;
                                    child.transform.Rotate(new Vector3(0f,0f,0f));
                                }
                                else if(direction == DIRECTION.Backward)
                                {
                                    child.transform.rotation = transform.rotation;
                                    child.transform.Rotate(new Vector3(0f,180f,0f));
                                }
                                else if(direction == DIRECTION.StayPut)
                                {
                                    child.transform.GetComponent<VehicleMover>().movementSpeed = 0;
                                    child.transform.rotation = transform.rotation;
                                }
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.Truck)
        {
            // From here through Crate, direction is ignored. The object takes the spawn point's
            // position and rotation directly, and no VehicleMover is needed.
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("truck"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.ContainerTruck)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("containertruck"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.DumpTruck)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("dumptruck"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.Coin)
        {
            // A coin spawn point places exactly one pooled coin per enable, so a row of coins
            // needs one spawn point per coin.
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("coin"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.CoinRamp)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        // The searched name is "coinsramp", not the enum name, so the pool entry
                        // must use that spelling.
                        if (child.gameObject.name.ToLower().Equals("coinsramp"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.RoadCons)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        // Searches "roadconstruction", so the pool entry must use the full word,
                        // not the shortened enum name.
                        if (child.gameObject.name.ToLower().Equals("roadconstruction"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.MayniladCons)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        // Searches "mayniladconstruction", so the pool entry must use the full
                        // word, not the enum's "Cons".
                        if (child.gameObject.name.ToLower().Equals("mayniladconstruction"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.Vendor)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("vendor"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.VendorWithCustomer)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("vendorwithcustomer"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.Tricycle)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("tricycle"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.Concrete)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("concrete"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.TrafficCone)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("trafficcone"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.ConcreteApec)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("concreteapec"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.ConcreteMasa)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("concretemasa"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.Crate)
        {
            foreach (Transform child in ObjectsPool.get.transform)
                    {
                        if (child.gameObject.name.ToLower().Equals("crate"))
                        {
                            if (child.gameObject.activeInHierarchy == false)
                            {
                                child.transform.position = transform.position;
                                child.transform.rotation = transform.rotation;
                                child.gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
        }
        else if(item == ITEMS.PowerUp)
        {
        // The int form of Random.Range gives 0 to 3, each with a chance of one in four: 0 is gem,
        // 1 magnet, 2 sack and 3 speed. Only the chosen kind is then rolled, so a PowerUp spawn
        // point places at most one power-up per enable and often none.
        int rnd = Random.Range(0, 4);
        if(rnd == 0)
        {
            // Random.value lies in the range 0 to 1, so the chance to spawn is about 1 minus the
            // threshold: 10% at GemLvl 0, rising to 50% at level 5. Combined with the one-in-four
            // kind pick, a level 0 gem appears in about 0.25 × 0.1 = 2.5% of PowerUp calls. A
            // GemLvl outside 0 to 5 matches no branch and spawns nothing.
            GemRNG = Random.value;
            if (DataHolder.GemLvl == 0)
            {
                if (GemRNG > 0.9)
                {
                    GetGem();
                }
            }
            else if (DataHolder.GemLvl == 1)
            {
                if (GemRNG > 0.8)
                {
                    GetGem();
                }
            }
            else if (DataHolder.GemLvl == 2)
            {
                if (GemRNG > 0.7)
                {
                    GetGem();
                }
            }
            else if (DataHolder.GemLvl == 3)
            {
                if (GemRNG > 0.6)
                {
                    GetGem();
                }
            }
            else if (DataHolder.GemLvl == 4)
            {
                // Level 4 breaks the 0.1 step and uses 0.55, so the gem chance runs 10, 20, 30,
                // 40, 45 and 50% over levels 0 to 5.
                if (GemRNG > 0.55)
                {
                    GetGem();
                }
            }
            else if (DataHolder.GemLvl == 5)
            {
                if (GemRNG > 0.5)
                {
                    GetGem();
                }
            }
        }
        else if(rnd == 1)
        {
            // Magnet thresholds fall by 0.1 per level, from 0.6 down to 0.1, so the chance runs
            // from about 40% at level 0 to 90% at level 5. For example, level 2 needs a roll above
            // 0.4, which succeeds about 60% of the time, or 0.25 × 0.6 = 15% of all PowerUp calls.
            MagnetRNG = Random.value;
            if (DataHolder.MagnetLvl == 0)
            {
                if (MagnetRNG > 0.6f)
                {
                    GetMagnet();
                }
            }
            else if (DataHolder.MagnetLvl == 1)
            {
                if (MagnetRNG > 0.5f)
                {
                    GetMagnet();
                }
            }
            else if (DataHolder.MagnetLvl == 2)
            {
                if (MagnetRNG > 0.4f)
                {
                    GetMagnet();
                }
            }
            else if (DataHolder.MagnetLvl == 3)
            {
                if (MagnetRNG > 0.3f)
                {
                    GetMagnet();
                }
            }
            else if (DataHolder.MagnetLvl == 4)
            {
                if (MagnetRNG > 0.2f)
                {
                    GetMagnet();
                }
            }
            else if (DataHolder.MagnetLvl == 5)
            {
                if (MagnetRNG > 0.1f)
                {
                    GetMagnet();
                }
            }
        }
        else if(rnd == 2)
        {
            // The sack uses the same 0.6 to 0.1 ladder as the magnet, keyed on SackLvl. A level
            // below 0 or above 5 matches no branch and spawns nothing.
            SackRNG = Random.value;
            if (DataHolder.SackLvl == 0)
            {
                if (SackRNG > 0.6)
                {
                    GetSack();
                }
            }
            else if (DataHolder.SackLvl == 1)
            {
                if (SackRNG > 0.5)
                {
                    GetSack();
                }
            }
            else if (DataHolder.SackLvl == 2)
            {
                if (SackRNG > 0.4)
                {
                    GetSack();
                }
            }
            else if (DataHolder.SackLvl == 3)
            {
                if (SackRNG > 0.3)
                {
                    GetSack();
                }
            }
            else if (DataHolder.SackLvl == 4)
            {
                if (SackRNG > 0.2)
                {
                    GetSack();
                }
            }
            else if (DataHolder.SackLvl == 5)
            {
                if (SackRNG > 0.1)
                {
                    GetSack();
                }
            }
        }
        else if(rnd == 3)
        {
            // The speed boost follows the same ladder on SpeedBoostLvl. At level 5 a roll above
            // 0.1 spawns one about 90% of the time once speed is picked, which is about 22.5% of
            // PowerUp calls overall.
            SpeedUpRNG = Random.value;
            if (DataHolder.SpeedBoostLvl == 0)
            {
                if (SpeedUpRNG > 0.6)
                {
                    GetSpeed();
                }
            }
            else if (DataHolder.SpeedBoostLvl == 1)
            {
                if (SpeedUpRNG > 0.5)
                {
                    GetSpeed();
                }
            }
            else if (DataHolder.SpeedBoostLvl == 2)
            {
                if (SpeedUpRNG > 0.4)
                {
                    GetSpeed();
                }
            }
            else if (DataHolder.SpeedBoostLvl == 3)
            {
                if (SpeedUpRNG > 0.3)
                {
                    GetSpeed();
                }
            }
            else if (DataHolder.SpeedBoostLvl == 4)
            {
                if (SpeedUpRNG > 0.2)
                {
                    GetSpeed();
                }
            }
            else if (DataHolder.SpeedBoostLvl == 5)
            {
                if (SpeedUpRNG > 0.1)
                {
                    GetSpeed();
                }
            }
        }
        }
        else if(item == ITEMS.MagnetPwr)
        {
            // The fixed power-up kinds skip both the kind pick and the level roll. They spawn
            // whenever a free pooled copy exists.
            GetMagnet();
        }
        else if(item == ITEMS.GemPwr)
        {
            GetGem();
        }
        else if(item == ITEMS.SackPwr)
        {
            GetSack();
        }
        else if(item == ITEMS.SpeedPwr)
        {
            GetSpeed();
        }
    }

    /// <summary>
    /// Called both by the PowerUp roll and by the GemPwr branch. It activates the first inactive
    /// pooled object named "gempwr" in any casing at the spawn point, and does nothing when all
    /// such copies are already active.
    /// </summary>
    private void GetGem()
    {
        foreach (Transform child in ObjectsPool.get.transform)
        {
            if (child.gameObject.name.ToLower().Equals("gempwr"))
            {
                if (child.gameObject.activeInHierarchy == false)
                {
                    child.transform.position = transform.position;
                    child.transform.rotation = transform.rotation;
                    child.gameObject.SetActive(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same search and placement as the gem, for pool objects named "magnetpwr". With no free copy,
    /// a successful magnet roll produces nothing.
    /// </summary>
    private void GetMagnet()
    {
        foreach (Transform child in ObjectsPool.get.transform)
        {
            if (child.gameObject.name.ToLower().Equals("magnetpwr"))
            {
                if (child.gameObject.activeInHierarchy == false)
                {
                    child.transform.position = transform.position;
                    child.transform.rotation = transform.rotation;
                    child.gameObject.SetActive(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same search and placement for "sackpwr". Used by the sack roll and by the SackPwr branch.
    /// </summary>
    private void GetSack()
    {
        foreach (Transform child in ObjectsPool.get.transform)
        {
            if (child.gameObject.name.ToLower().Equals("sackpwr"))
            {
                if (child.gameObject.activeInHierarchy == false)
                {
                    child.transform.position = transform.position;
                    child.transform.rotation = transform.rotation;
                    child.gameObject.SetActive(true);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same search and placement for "speedpwr". Used by the speed roll and by the SpeedPwr branch.
    /// </summary>
    private void GetSpeed()
    {
        foreach (Transform child in ObjectsPool.get.transform)
        {
            if (child.gameObject.name.ToLower().Equals("speedpwr"))
            {
                if (child.gameObject.activeInHierarchy == false)
                {
                    child.transform.position = transform.position;
                    child.transform.rotation = transform.rotation;
                    child.gameObject.SetActive(true);
                    break;
                }
            }
        }
    }

}
