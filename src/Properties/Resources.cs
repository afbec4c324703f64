namespace Deep.Properties
{
}
