<%@ WebHandler Class="JSON.Logistics.Garmerex.GetLabel" %>
