/*
 * Delegate that returns an instance for a requested service type.
 */
using System;

namespace Formula.States.Jobs
{
    public delegate object ServiceFactory(Type serviceType);
}
