/*
 * Reads the route part of an SGR XML document into a ConsignmentDocumentData and fills
 * Content.CurrentRoute, the Joints and JointsAfter lists, and CommercialAct carrier fields.
 * Attribute readers look up attributes by name and create intermediate objects (consignment,
 * route, station, railway code holders) only when an attribute needs them. They store values as
 * raw strings, except npp and direction, and then return the reader to the element. Element
 * readers loop over Read and dispatch on the local name. For JOINT they read the attributes first
 * and then the children through a subtree reader, and for localized elements they choose by the
 * lang attribute de or en. The attribute reader for an element has to run while the reader is
 * still on that element's start tag, before its element reader advances past it.
 */
using System;
using System.Collections.Generic;
using LordaLia.WebOffice.Dom;
using LordaLia.WebOffice.Dom.Core;
using LordaLia.WebOffice.Dom.Nsi;
using System.Xml;

namespace LordaLia.WebOffice.ExternalFormats
{
    /// <summary>
    /// Сериализатор СГР.
    /// </summary>
    public partial class SgrSerializer
    {
        private void ReadAttributesOfRoute(XmlReader reader, ConsignmentDocumentData @object)
{
// With no attributes the whole body is skipped, and no MoveToElement is needed because the reader
// never left the element.
if ((reader.HasAttributes))
{
// MoveToAttribute finds the name among all attributes of the current element, even while the
// reader sits on another attribute. So these checks do not depend on attribute order in the
// document, and a missing attribute leaves the reader where it was.
if ((reader.MoveToAttribute(@"transplan")))
{
// Every branch repeats this get-or-create chain, so any single attribute is enough to build the
// path to its target, and later branches reuse objects made by earlier ones instead of replacing
// them.
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
var attributeValue = reader.Value;
var transplanNumber = attributeValue;
route.TransplanNumber = transplanNumber;
}
if ((reader.MoveToAttribute("name_accum")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
// name_accum and stn_accum land on the same AccumulationStation: with name_accum="A" and
// stn_accum="B", the first branch creates the station with Name A and the second finds it and adds
// EsrCode B.
var station = route.AccumulationStation;
if ((station is null))
{
            station = new Station();
            route.AccumulationStation = station;
}
var attributeValue = reader.Value;
var name = attributeValue;
station.Name = name;
}
if ((reader.MoveToAttribute("stn_accum")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
var station = route.AccumulationStation;
if ((station is null))
{
            station = new Station();
            route.AccumulationStation = station;
}
var attributeValue = reader.Value;
var esrCode = attributeValue;
station.EsrCode = esrCode;
}
if ((reader.MoveToAttribute("rw_smgs_to")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
// The four end-station branches share one EndStation; rw_smgs_to and rw_to write two different
// child objects, each with its own Code, so both codes can coexist.
var station = route.EndStation;
if ((station is null))
{
            station = new Station();
            route.EndStation = station;
}
var railwaySmgs = station.RailwaySmgs;
if ((railwaySmgs is null))
{
            railwaySmgs = new RailwaySmgs();
            station.RailwaySmgs = railwaySmgs;
}
var attributeValue = reader.Value;
var code =  attributeValue;
railwaySmgs.Code = code;
}
if ((reader.MoveToAttribute("rw_to")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
var station = route.EndStation;
if ((station is null))
{
            station = new Station();
            route.EndStation = station;
}
var railwayAdministration = station.RailwayAdministration;
if ((railwayAdministration is null))
{
            railwayAdministration = new RailwayAdministration();
            station.RailwayAdministration = railwayAdministration;
}
var attributeValue = reader.Value;
var code =  attributeValue;
railwayAdministration.Code = code;
}
if ((reader.MoveToAttribute("name_to")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
var station = route.EndStation;
if ((station is null))
{
            station = new Station();
            route.EndStation = station;
}
var attributeValue = reader.Value;
var name = attributeValue;
station.Name = name;
}
if ((reader.MoveToAttribute("stn_to")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
var station = route.EndStation;
if ((station is null))
{
            station = new Station();
            route.EndStation = station;
}
var attributeValue = reader.Value;
var esrCode = attributeValue;
station.EsrCode = esrCode;
}
if ((reader.MoveToAttribute("rw_smgs_from")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
// The start-station branches mirror the end-station ones, writing to StartStation instead.
var station = route.StartStation;
if ((station is null))
{
            station = new Station();
            route.StartStation = station;
}
var railwaySmgs = station.RailwaySmgs;
if ((railwaySmgs is null))
{
            railwaySmgs = new RailwaySmgs();
            station.RailwaySmgs = railwaySmgs;
}
var attributeValue = reader.Value;
var code =  attributeValue;
railwaySmgs.Code = code;
}
if ((reader.MoveToAttribute("rw_from")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
var station = route.StartStation;
if ((station is null))
{
            station = new Station();
            route.StartStation = station;
}
var railwayAdministration = station.RailwayAdministration;
if ((railwayAdministration is null))
{
            railwayAdministration = new RailwayAdministration();
            station.RailwayAdministration = railwayAdministration;
}
var attributeValue = reader.Value;
var code =  attributeValue;
railwayAdministration.Code = code;
}
if ((reader.MoveToAttribute("name_from")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
var station = route.StartStation;
if ((station is null))
{
            station = new Station();
            route.StartStation = station;
}
var attributeValue = reader.Value;
var name = attributeValue;
station.Name = name;
}
if ((reader.MoveToAttribute("stn_from")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
var station = route.StartStation;
if ((station is null))
{
            station = new Station();
            route.StartStation = station;
}
var attributeValue = reader.Value;
var esrCode =  attributeValue;
station.EsrCode = esrCode;
}
// Returns the reader from whichever attribute it last stood on to the element node, so the caller
// continues from the element and not from inside its attribute list.
reader.MoveToElement();
}
}
/// <summary>
/// Walks the children of the route element until Read returns false, so it consumes everything the
/// given reader can still reach; a reader limited to the route element stops it at that element's
/// end. JOINT children are appended to Content.Joints in document order. FROM_TO_LOC children add
/// German or English names to the route's start and end stations. Other element names are read past
/// without effect.
/// </summary>
private void ReadElementsOfRoute(XmlReader reader, ConsignmentDocumentData @object)
{
while (reader.Read())
{
// Only start tags are dispatched; text, whitespace and end tags fall through and the loop reads
// on.
if ((reader.NodeType == XmlNodeType.Element))
{
if ("JOINT".Equals(reader.LocalName))
{
var consignment = @object.Content;
if ((consignment is null))
{
        consignment = new Consignment();
        @object.Content = consignment;
}
// The list is created at the first JOINT, so a route without JOINT children leaves Joints as it
// was, possibly null.
var joints = consignment.Joints;
if ((joints is null))
{
        joints = new List<Joint>();
        consignment.Joints = joints;
}
// Attributes are read while the reader is still on the JOINT start tag, before ReadSubtree moves
// it on; then the JOINT_LOC children add localized names to this same joint's station.
var joint = new Joint();
this.ReadAttributesOfJoint(reader, joint);
// The subtree reader advances the same underlying reader, so the JOINT's children are consumed
// here and this loop does not see them again.
var subtreeReader = reader.ReadSubtree();
this.ReadElementsOfJoint(subtreeReader, joint);
// The joint joins the list only after both passes, carrying the names from its JOINT_LOC children
// as well.
joints.Add(joint);
}
if ("FROM_TO_LOC".Equals(reader.LocalName))
{
// GetAttribute reads lang without leaving the element, so the called method still finds the
// FROM_TO_LOC attributes; a lang other than de or en, or no lang, skips the element.
if ("de".Equals(reader.GetAttribute("lang")))
{
if ("FROM_TO_LOC".Equals(reader.LocalName))
{
this.ReadGermanFromToLocation(reader, @object);
}
}
else if ("en".Equals(reader.GetAttribute("lang")))
{
if ("FROM_TO_LOC".Equals(reader.LocalName))
{
this.ReadEnglishFromToLocation(reader, @object);
}
}
}
}
}
}
/// <summary>
/// Fills a Joint from the JOINT attributes. port_name and cross_time are kept as text, and npp and
/// direction become nullable values. rw_smgs, rw_id, name and stn go to a Station created under the
/// joint on first need.
/// </summary>
private void ReadAttributesOfJoint(XmlReader reader, Joint @object)
{
if ((reader.HasAttributes))
{
if ((reader.MoveToAttribute("port_name")))
{
var attributeValue = reader.Value;
var portName =  attributeValue;
@object.PortName = portName;
}
if ((reader.MoveToAttribute("npp")))
{
var attributeValue = reader.Value;
var numberString = attributeValue;
uint number;
// UInt32.TryParse turns "12" into 12, while "", "abc", "-5" or anything above 4294967295 gives
// null instead of an exception.
uint? numberOut = (numberString != null && UInt32.TryParse(numberString, out number)) ? (uint?)number : null;
var num =  numberOut;
@object.Number = num;
}
if ((reader.MoveToAttribute("direction")))
{
var attributeValue = reader.Value;
var exitString = attributeValue;
bool isExit;
// "1" gives IsExit false and "0" gives IsExit true; any other text, such as "2" or "", leaves flag
// null, and IsExit is then set to null.
bool? flag = null;
if (exitString != null)
{
if ("1".Equals(exitString))
{
isExit = false;
flag = isExit;
}
else if ("0".Equals(exitString))
{
isExit = true;
flag = isExit;
}
}
var parsedFlag = flag;
var value =  parsedFlag;
@object.IsExit = value;
}
if ((reader.MoveToAttribute("cross_time")))
{
var attributeValue = reader.Value;
var time =  attributeValue;
// No date parsing happens, so any time format is passed through unchanged.
@object.JointDateTime = time;
}
if ((reader.MoveToAttribute("rw_smgs")))
{
// All four station attributes share this Station: rw_smgs and rw_id each create their own child
// and set its Code, name sets Name and stn sets EsrCode.
var station = @object.Station;
if ((station is null))
{
            station = new Station();
            @object.Station = station;
}
var railwaySmgs = station.RailwaySmgs;
if ((railwaySmgs is null))
{
            railwaySmgs = new RailwaySmgs();
            station.RailwaySmgs = railwaySmgs;
}
var attributeValue = reader.Value;
var code =  attributeValue;
railwaySmgs.Code = code;
}
if ((reader.MoveToAttribute("rw_id")))
{
var station = @object.Station;
if ((station is null))
{
            station = new Station();
            @object.Station = station;
}
var railwayAdministration = station.RailwayAdministration;
if ((railwayAdministration is null))
{
            railwayAdministration = new RailwayAdministration();
            station.RailwayAdministration = railwayAdministration;
}
var attributeValue = reader.Value;
var code =  attributeValue;
railwayAdministration.Code = code;
}
if ((reader.MoveToAttribute("name")))
{
var station = @object.Station;
if ((station is null))
{
            station = new Station();
            @object.Station = station;
}
var attributeValue = reader.Value;
var name =  attributeValue;
station.Name = name;
}
if ((reader.MoveToAttribute("stn")))
{
var station = @object.Station;
if ((station is null))
{
            station = new Station();
            @object.Station = station;
}
var attributeValue = reader.Value;
var esrCode =  attributeValue;
station.EsrCode = esrCode;
}
// ReadSubtree throws unless the reader is on an element node, so the reader has to be back on the
// JOINT element before the caller's ReadSubtree call.
reader.MoveToElement();
}
}
/// <summary>
/// Reads a JOINT's children through the subtree reader, so the loop ends at the JOINT end tag; only
/// JOINT_LOC with lang de or en is handled, and it adds a localized name to the joint's station.
/// </summary>
private void ReadElementsOfJoint(XmlReader reader, Joint @object)
{
while (reader.Read())
{
if ((reader.NodeType == XmlNodeType.Element))
{
if ("JOINT_LOC".Equals(reader.LocalName))
{
if ("de".Equals(reader.GetAttribute("lang")))
{
if ("JOINT_LOC".Equals(reader.LocalName))
{
this.ReadGermanJointLocation(reader, @object);
}
}
else if ("en".Equals(reader.GetAttribute("lang")))
{
if ("JOINT_LOC".Equals(reader.LocalName))
{
this.ReadEnglishJointLocation(reader, @object);
}
}
}
}
}
}
/// <summary>
/// Sets Station.GermanName from the name attribute and creates the station if the JOINT carried no
/// station attributes; a second de entry for the same joint overwrites the first.
/// </summary>
private void ReadGermanJointLocation(XmlReader reader, Joint @object)
{
if ((reader.HasAttributes))
{
if ((reader.MoveToAttribute("name")))
{
var station = @object.Station;
if ((station is null))
{
            station = new Station();
            @object.Station = station;
}
var attributeValue = reader.Value;
var germanName =  attributeValue;
station.GermanName = germanName;
}
reader.MoveToElement();
}
}
/// <summary>
/// Writes EnglishName, so a joint with both de and en entries keeps both names beside the Name
/// taken from the JOINT itself.
/// </summary>
private void ReadEnglishJointLocation(XmlReader reader, Joint @object)
{
if ((reader.HasAttributes))
{
if ((reader.MoveToAttribute("name")))
{
var station = @object.Station;
if ((station is null))
{
            station = new Station();
            @object.Station = station;
}
var attributeValue = reader.Value;
var englishName =  attributeValue;
station.EnglishName = englishName;
}
reader.MoveToElement();
}
}
/// <summary>
/// name_to and name_from here go to GermanName, so they do not overwrite the Name set from the
/// same-named attributes of the route element.
/// </summary>
private void ReadGermanFromToLocation(XmlReader reader, ConsignmentDocumentData @object)
{
if ((reader.HasAttributes))
{
if ((reader.MoveToAttribute("name_to")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
var station = route.EndStation;
if ((station is null))
{
            station = new Station();
            route.EndStation = station;
}
var attributeValue = reader.Value;
var germanName =  attributeValue;
station.GermanName = germanName;
}
if ((reader.MoveToAttribute("name_from")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
var station = route.StartStation;
if ((station is null))
{
            station = new Station();
            route.StartStation = station;
}
var attributeValue = reader.Value;
var germanName =  attributeValue;
station.GermanName = germanName;
}
reader.MoveToElement();
}
}
/// <summary>
/// Like the German reader, but writes EnglishName on the same end and start stations.
/// </summary>
private void ReadEnglishFromToLocation(XmlReader reader, ConsignmentDocumentData @object)
{
if ((reader.HasAttributes))
{
if ((reader.MoveToAttribute("name_to")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
var station = route.EndStation;
if ((station is null))
{
            station = new Station();
            route.EndStation = station;
}
var attributeValue = reader.Value;
var englishName =  attributeValue;
station.EnglishName = englishName;
}
if ((reader.MoveToAttribute("name_from")))
{
var consignment = @object.Content;
if ((consignment is null))
{
            consignment = new Consignment();
            @object.Content = consignment;
}
var route = consignment.CurrentRoute;
if ((route is null))
{
            route = new Route();
            consignment.CurrentRoute = route;
}
var station = route.StartStation;
if ((station is null))
{
            station = new Station();
            route.StartStation = station;
}
var attributeValue = reader.Value;
var englishName =  attributeValue;
station.EnglishName = englishName;
}
reader.MoveToElement();
}
}
/// <summary>
/// Reads no attributes; the reader is never moved, so it stays on the element and MoveToElement has
/// nothing to undo.
/// </summary>
private void ReadAttributesOfJointsAfter(XmlReader reader, ConsignmentDocumentData @object)
{
if ((reader.HasAttributes))
{
reader.MoveToElement();
}
}
/// <summary>
/// Handles only JOINT children, appending them to Content.JointsAfter through the JointAfter
/// readers; FROM_TO_LOC and every other name are read past here.
/// </summary>
private void ReadElementsOfJointsAfter(XmlReader reader, ConsignmentDocumentData @object)
{
while (reader.Read())
{
if ((reader.NodeType == XmlNodeType.Element))
{
// As in ReadElementsOfRoute, the attributes are read on the start tag first and the children then
// through a subtree reader, so the joint is complete when it is added.
if ("JOINT".Equals(reader.LocalName))
{
var consignment = @object.Content;
if ((consignment is null))
{
        consignment = new Consignment();
        @object.Content = consignment;
}
var jointsAfter = consignment.JointsAfter;
if ((jointsAfter is null))
{
        jointsAfter = new List<Joint>();
        consignment.JointsAfter = jointsAfter;
}
var joint = new Joint();
this.ReadAttributesOfJointAfter(reader, joint);
var subtreeReader = reader.ReadSubtree();
this.ReadElementsOfJointAfter(subtreeReader, joint);
jointsAfter.Add(joint);
}
}
}
}
/// <summary>
/// Maps the attributes exactly as ReadAttributesOfJoint does, including npp to null on bad input
/// and direction "1" to false, "0" to true, so entries in Joints and JointsAfter read alike.
/// </summary>
private void ReadAttributesOfJointAfter(XmlReader reader, Joint @object)
{
if ((reader.HasAttributes))
{
if ((reader.MoveToAttribute("port_name")))
{
var attributeValue = reader.Value;
var portName =  attributeValue;
@object.PortName = portName;
}
if ((reader.MoveToAttribute("npp")))
{
var attributeValue = reader.Value;
var numberString = attributeValue;
uint number;
// Same parse rule as for Joints: "7" gives 7, and text that is not a uint gives null.
uint? numberOut = (numberString != null && UInt32.TryParse(numberString, out number)) ? (uint?)number : null;
var num =  numberOut;
@object.Number = num;
}
if ((reader.MoveToAttribute("direction")))
{
var attributeValue = reader.Value;
var exitString = attributeValue;
bool isExit;
bool? flag = null;
if (exitString != null)
{
if ("1".Equals(exitString))
{
isExit = false;
flag = isExit;
}
else if ("0".Equals(exitString))
{
isExit = true;
flag = isExit;
}
}
var parsedFlag = flag;
var value =  parsedFlag;
@object.IsExit = value;
}
if ((reader.MoveToAttribute("cross_time")))
{
var attributeValue = reader.Value;
var time =  attributeValue;
@object.JointDateTime = time;
}
if ((reader.MoveToAttribute("rw_smgs")))
{
var station = @object.Station;
if ((station is null))
{
            station = new Station();
            @object.Station = station;
}
var railwaySmgs = station.RailwaySmgs;
if ((railwaySmgs is null))
{
            railwaySmgs = new RailwaySmgs();
            station.RailwaySmgs = railwaySmgs;
}
var attributeValue = reader.Value;
var code =  attributeValue;
railwaySmgs.Code = code;
}
if ((reader.MoveToAttribute("rw_id")))
{
var station = @object.Station;
if ((station is null))
{
            station = new Station();
            @object.Station = station;
}
var railwayAdministration = station.RailwayAdministration;
if ((railwayAdministration is null))
{
            railwayAdministration = new RailwayAdministration();
            station.RailwayAdministration = railwayAdministration;
}
var attributeValue = reader.Value;
var code =  attributeValue;
railwayAdministration.Code = code;
}
if ((reader.MoveToAttribute("name")))
{
var station = @object.Station;
if ((station is null))
{
            station = new Station();
            @object.Station = station;
}
var attributeValue = reader.Value;
var name =  attributeValue;
station.Name = name;
}
if ((reader.MoveToAttribute("stn")))
{
var station = @object.Station;
if ((station is null))
{
            station = new Station();
            @object.Station = station;
}
var attributeValue = reader.Value;
var esrCode =  attributeValue;
station.EsrCode = esrCode;
}
reader.MoveToElement();
}
}
/// <summary>
/// Same loop as ReadElementsOfJoint, routing de and en JOINT_LOC to the JointAfter location
/// readers.
/// </summary>
private void ReadElementsOfJointAfter(XmlReader reader, Joint @object)
{
while (reader.Read())
{
if ((reader.NodeType == XmlNodeType.Element))
{
if ("JOINT_LOC".Equals(reader.LocalName))
{
if ("de".Equals(reader.GetAttribute("lang")))
{
if ("JOINT_LOC".Equals(reader.LocalName))
{
this.ReadGermanJointAfterLocation(reader, @object);
}
}
else if ("en".Equals(reader.GetAttribute("lang")))
{
if ("JOINT_LOC".Equals(reader.LocalName))
{
this.ReadEnglishJointAfterLocation(reader, @object);
}
}
}
}
}
}
/// <summary>
/// Writes GermanName on the joint's station and creates it when absent, as the Joint version does.
/// </summary>
private void ReadGermanJointAfterLocation(XmlReader reader, Joint @object)
{
if ((reader.HasAttributes))
{
if ((reader.MoveToAttribute("name")))
{
var station = @object.Station;
if ((station is null))
{
            station = new Station();
            @object.Station = station;
}
var attributeValue = reader.Value;
var germanName =  attributeValue;
station.GermanName = germanName;
}
reader.MoveToElement();
}
}
/// <summary>
/// Writes EnglishName on the joint's station and creates it when absent.
/// </summary>
private void ReadEnglishJointAfterLocation(XmlReader reader, Joint @object)
{
if ((reader.HasAttributes))
{
if ((reader.MoveToAttribute("name")))
{
var station = @object.Station;
if ((station is null))
{
            station = new Station();
            @object.Station = station;
}
var attributeValue = reader.Value;
var englishName =  attributeValue;
station.EnglishName = englishName;
}
reader.MoveToElement();
}
}
/// <summary>
/// Copies carrier_name, carrier_code and rw_smgs straight onto the CommercialAct as strings. Unlike
/// joints and routes, no nested Station or railway objects are built, and an absent attribute
/// leaves its property unchanged.
/// </summary>
private void ReadAttributesOfACTS(XmlReader reader, CommercialAct @object)
{
if ((reader.HasAttributes))
{
if ((reader.MoveToAttribute("carrier_name"))        )
{
var attributeValue = reader.Value;
var carrierName =  attributeValue;
@object.CarrierName = carrierName;
}
if ((reader.MoveToAttribute("carrier_code"))        )
{
var attributeValue = reader.Value;
var carrierCode =  attributeValue;
@object.CarrierCode = carrierCode;
}
if ((reader.MoveToAttribute("rw_smgs")))
{
var attributeValue = reader.Value;
var rwSmgsCode =  attributeValue;
@object.RwSmgsCode = rwSmgsCode;
}
// Moves the reader back to the element after the attribute lookups.
reader.MoveToElement();
}
}
}
}
