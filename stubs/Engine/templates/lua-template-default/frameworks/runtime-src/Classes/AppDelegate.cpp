// Engine stand-in template: runs the Lua code of HelloSolnoria (src/main.lua).
#include "solnoria.h"

class AppDelegate : public solnoria::Application
{
public:
    bool applicationDidFinishLaunching() override { return true; }
};
