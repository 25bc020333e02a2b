/*
 * Channels a reservation can come through, numbered from 1.
 */
namespace Lanrobex.Domain.Enum;

public enum ReservationChannelEnum
{
    [DbCode("ClientWebPortal")]
    ClientWebPortal = 1,

    [DbCode("DogTrainerApp")]
    DogTrainerApp = 2,
}
