namespace BriviNex
{
}
