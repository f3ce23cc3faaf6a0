/*
 * Single output step of each producer; its inputs come from the producer's constructor.
 */
namespace Evdevio.Producer
{
    public interface IOutputProducer
    {
        void ProduceOutput();
    }
}
