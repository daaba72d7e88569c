/*
 * Once another script sets the shared static isParticleMove flag, this pulls every live particle
 * of the attached ParticleSystem toward the object named "Sphere". Awake finds that target, clears
 * the flag and starts playback. After that, each Update turns the target into this object's local
 * coordinates, moves the particles toward it and switches emission off so that no new particles
 * appear.
 */
using UnityEngine;
[RequireComponent(typeof(ParticleSystem))]
public class ParticleMove : MonoBehaviour
{
    public float speed = 1f;
    public Transform targetTransform;
    public static bool isParticleMove ;
    ParticleSystem particleSystemThreeBox;
    ParticleSystem.Particle[] particles;
    Vector3 targetPosition;

    void Awake()
    {
        targetTransform = GameObject.Find("Sphere").GetComponent<Transform>();
        particleSystemThreeBox = GetComponent<ParticleSystem>();
        isParticleMove = false;
        particleSystemThreeBox.Play();
    }
    void Update()
    {
         
            //判断是否开启
            if (isParticleMove)
            {
                particles = new ParticleSystem.Particle[particleSystemThreeBox.main.maxParticles];
                //将目标位置转为世界→本地坐标
                Vector3 worldPoisition = targetTransform.TransformPoint(Vector3.zero);
                targetPosition = transform.InverseTransformPoint(worldPoisition);
                int maxNum = particleSystemThreeBox.GetParticles(particles);
                //每个粒子移动
                for (int i = 0; i < maxNum; i++)
                {
                    // speed is the Lerp fraction applied each frame, not scaled by time: 1 puts a
                    // particle straight onto the target, and 0.5 halves the remaining distance
                    // every frame.
                    particles[i].position = Vector3.Lerp(particles[i].position, targetPosition, speed);
                }
                particleSystemThreeBox.SetParticles(particles, maxNum);
                var emission = particleSystemThreeBox.emission;
                emission.enabled = false;
            }
        
    }
    void SetTargetParticle()
    {
        particles = new ParticleSystem.Particle[particleSystemThreeBox.main.maxParticles];
        var main = particleSystemThreeBox.main;
        main.simulationSpace = ParticleSystemSimulationSpace.Custom;
        main.customSimulationSpace = targetTransform;
    }
}
