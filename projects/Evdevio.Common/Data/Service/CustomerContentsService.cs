/*
 * Gives CustomerContents the generic BaseService operations and adds no members of its own.
 */
using Evdevio.Generic.Service;
using Evdevio.Data.Model;

namespace Evdevio.Data.Service {
    public class CustomerContentsService : BaseService<CustomerContents> {
    }
}
