/*
 * Root ABP module that the example and tests boot; it declares nothing of its own.
 */
using Volo.Abp.Modularity;

namespace Melteria;

public class MelteriaModule : AbpModule
{
}
