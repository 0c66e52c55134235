/*
 * Holds a purchase-state enum numbered 1 to 5 and an empty constructor.
 */
using DAO;

public class StoreDAO {

    public enum PuchaseState {
        Preordered = 1,
        Delivering = 2,
        Delivered = 3,
        Purchased = 4,
        NotOwned = 5
    }

    public StoreDAO() {
        
    }
}
