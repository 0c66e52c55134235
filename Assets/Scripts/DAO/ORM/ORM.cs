// UIGamesCollection.cs names this namespace in a using alias (using DAOData = DAO.ORM;) and holds
// nothing from it; the declaration is what lets that line bind.
namespace DAO.ORM
{
}
