// Namespaces of the product's libraries that 004's files name in `using` lines only (no member of
// them is used here).
namespace DrasaBex.Aquarius.Library.Logging
{
}

namespace DrasaBex.Aquarius.Settings
{
}
