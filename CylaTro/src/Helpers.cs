/*
 * Two static helpers: one returns the public field names of a type, leaving out an enum's value__
 * field so that for an enum only the named constants remain, and one builds the objects thrown out
 * when a body dies. An explosion consists of an optional stationary blast particle and a spread of
 * debris particles flung outward at uneven angles, their number set by the explosion type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaTro
{
    public static class MiscHelperMethods
    {
        public static string[] GetStringArray(Type type)
        {
            System.Reflection.FieldInfo[] objArray = type.GetFields();
            List<string> list = new List<string>();
            foreach (System.Reflection.FieldInfo objTmp in objArray)
            {
                // value__ is the public instance field holding an enum's underlying value;
                // GetFields returns it alongside the constants.
                if (objTmp.Name!= "value__")
                {
                    list.Add(objTmp.Name);
                }
            }
            return list.ToArray();
        }
    }
    public class ExplosionHelper
    {
        public enum ExplosionType
        {
            FireBall,
            Pop,
            DebrisBall,
        }

        public static List<CelestialObject> GetExplosionObjects(CelestialObject dieingObject, ExplosionType explosionType,
            double damageFactor, double radius, int numberOfBits)
        {
            List<CelestialObject> retList = new List<CelestialObject>();

            int numberOfParticles = 0;
            int numberOfBlasts = 0;



            // FireBall gives 90 debris particles and Pop 40; DebrisBall matches neither test, so
            // it gets the blast alone.
            if (explosionType == ExplosionType.FireBall)
            {
                numberOfBlasts = 0;
                numberOfParticles = 90;
            }

            if (explosionType == ExplosionType.Pop)
            {
                numberOfBlasts = 0;
                numberOfParticles = 40;
            }

            // CreateParticle may give null for a blast, and then no blast is added; a blast gets
            // radius 3 for Pop and 4.5 otherwise, and a lifetime of 5.
            ParticleModel blast = dieingObject.CreateParticle(CylaTro.ParticleModel.ParticleTypes.Blast);
            if (blast != null)
            {
                blast.ParticleType = CylaTro.ParticleModel.ParticleTypes.Blast;
                blast.TeleportTo(dieingObject);
                blast.Radius = explosionType == ExplosionType.Pop ? 3 : 4.5;
                // An infinite inertial mass factor with zero velocity keeps the blast in place while
                // its lifetime runs out.
                blast.InertialMassFactor = double.PositiveInfinity;
                blast.LifetimeLeft = 5;
                blast.SetVelocityRadial(0, 0);
                retList.Add(blast);
            }


            double fireballSpeed = 20;
            double particleSize = 0.6;
            // One angle per debris particle. Each starts at the dying body's radius plus 1.1 times
            // its own radius, so it begins clear of the surface, then flies outward along the same
            // angle with a speed from Randomizer.LinearDouble(20, 16) and a random lifetime from 0
            // to 25.
            List<double> angles = GeomHelper.GetUnevenDistributionOfAngles(numberOfParticles);
            for (int i = 0; i < numberOfParticles; i++)
            {
                ParticleModel tempParticle = dieingObject.CreateParticle(CylaTro.ParticleModel.ParticleTypes.Debris);
                tempParticle.ParticleType = CylaTro.ParticleModel.ParticleTypes.Debris;
                tempParticle.TeleportTo(dieingObject);
                tempParticle.Radius = Randomizer.LinearDouble(particleSize, particleSize / 2);
                tempParticle.InertialMassFactor = 15;

                tempParticle.LifetimeLeft = Randomizer.LinearRangeDouble(0, 25);

                tempParticle.TeleportRadially(angles[i], dieingObject.Radius + tempParticle.Radius *1.1);
                tempParticle.SetVelocityRadial(angles[i], Randomizer.LinearDouble(fireballSpeed, fireballSpeed * 0.8));

                retList.Add(tempParticle);
            }


            double blastSpeed = 10;
            List<double> blastAngles = GeomHelper.GetUnevenDistributionOfAngles(numberOfBlasts);
            for (int i = 0; i < numberOfBlasts; i++)
            {
                ParticleModel tempParticle = dieingObject.CreateParticle(CylaTro.ParticleModel.ParticleTypes.Fireball);
                tempParticle.ParticleType = CylaTro.ParticleModel.ParticleTypes.Fireball;
                tempParticle.TeleportTo(dieingObject);
                tempParticle.Radius = 0.1;

                tempParticle.SetVelocityRadial(blastAngles[i], blastSpeed);

                retList.Add(tempParticle);
            }


            return retList;
        }
    }
}
