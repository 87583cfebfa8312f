# Engine stand-in template: the Android build's processors.
APP_ABI := armeabi-v7a
APP_STL := c++_static
