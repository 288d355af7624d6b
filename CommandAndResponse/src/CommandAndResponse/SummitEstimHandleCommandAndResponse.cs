namespace CommandAndResponse
{
}
