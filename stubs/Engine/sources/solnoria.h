// Stand-in for the engine's sources, copied into a new project that uses them.
#pragma once

namespace solnoria {

class Application
{
public:
    virtual ~Application() {}
    virtual bool applicationDidFinishLaunching() = 0;
    int run() { return applicationDidFinishLaunching() ? 0 : 1; }
};

}
