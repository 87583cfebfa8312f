// Engine stand-in template: the Linux entry point of HelloSolnoria.
#include "../Classes/AppDelegate.h"

int main()
{
    AppDelegate app;
    return app.run();
}
