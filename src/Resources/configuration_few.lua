configuration = 
{

	{
		setting = "camera",
		value = 1,
		valueType = 0,
	},

	{
		setting = "achievements",
		value = 1,
		valueType = 0,
	},

	{
		setting = "difficulty",
		value = 2,
		valueType = 1,
	},
}
version = 1
